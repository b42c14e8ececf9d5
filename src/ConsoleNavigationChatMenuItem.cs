using System;
using UnityEngine;

/// <summary>
/// The mail or report tab of the console's chat menu: its name, its unread count and whether it
/// is the tab shown.
/// </summary>
public class ConsoleNavigationChatMenuItem : MonoBehaviour
{
    public UISprite sprMenu;
    public UILabel lblName;
    public UILabel lblCount;
    public GameObject objNotify;
    public Color selectedColor = Color.white;
    public Color normalColor = Color.gray;

    public ConsoleMenuMediator.ChatMenuState menuState;
    public Action<ConsoleMenuMediator.ChatMenuState> onClickHandler;

    public void SetData(int count, bool showNotify)
    {
        lblCount.text = count.ToString();
        objNotify.SetActive(showNotify);
    }

    public void ChangeColor(bool selected)
    {
        lblName.color = selected ? selectedColor : normalColor;
    }

    void OnClick()
    {
        if (onClickHandler != null)
        {
            onClickHandler(menuState);
        }
    }
}
