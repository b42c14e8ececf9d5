/*
 * A list row that shows a bookmark group's name with its count and reacts to its toggle. Selecting
 * the row recolors it and passes the data's identify value to tglChangeHandler.
 * BookMarkListItemData carries the name, count and id.
 */
using System;
using proto_structs;
using UnityEngine;

public class BookMarkListItem : MonoBehaviour
{
    public UISprite sprIcon;
    public UILabel lblName;
    public UIToggle tglButton;
    public Action<int> tglChangeHandler;

    public Color texColorSelect;
    public Color texColorDisSelect;

    BookMarkListItemData data;

    public void SetData(BookMarkListItemData data)
    {
        string name = data.name;
        // For example, name "Home" with num 3 displays as "Home(3)".
        name = name + "(" + data.num.ToString() + ")";
        lblName.text = name;
        this.data = data;
    }

    public void SetNum(int num) 
    {
        // Does nothing until SetData has stored data; otherwise it changes the stored object's num
        // and redraws the label.
        if (data != null) 
        {
            data.num = num;
            SetData(data);
        }
    }

    public void OnToggleChange()
    {
        if (tglButton.value)
        {
            sprIcon.color = Color.white;
            lblName.color = texColorSelect;
            if (tglChangeHandler != null && data != null)
            {
                // The handler fires on selection only; deselection just restores the dim colors.
                tglChangeHandler(data.identify);
            }
            
        }
        else
        {
            sprIcon.color = new Color(199f / 255f, 149f / 255f, 94f / 255f);
            lblName.color = texColorDisSelect;
        }
    }
}
public class BookMarkListItemData
{
    public string name;
    public int num;
    public int identify;
}
