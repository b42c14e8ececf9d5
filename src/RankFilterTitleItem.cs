/*
 * One title tab in the rank list. SetData sets the text and icon, stores the parent view and tab
 * type, and hooks a click on the back image that forwards the type to the parent's OnSelectTitle.
 * Select switches sprites and fixed colors between the selected and unselected looks.
 */
using UnityEngine;
using proto_structs;


public class RankFilterTitleItem : MonoBehaviour
{
    public UILabel lblTitleText;
    public UISprite sprIcon;
    public UISprite sprIconBack;
    public UISprite sprBackImage;
    public UISprite sprSelectImage;

    public RankListView.FilterTitleType titleType;

    private RankListView parentView;

    public void SetData(string text,string icon, RankListView.FilterTitleType type, RankListView parnetListView)
    {
        lblTitleText.text = text;
        sprIcon.spriteName = icon;
        parentView = parnetListView;
        titleType = type;
        UIEventListener.Get(sprBackImage.gameObject).onClick = OnSelect;
    }

    public void Select(bool flag)
    {
        if (flag)
        {
            sprIconBack.spriteName = "evt_menu2_bg_selected";
            sprBackImage.spriteName = "com_tab_button";
            sprBackImage.color = new Color(0.42745098f, 0.25882354f, 0.12156863f);
            sprIcon.color = Color.white;
        }
        else
        {
            sprIconBack.spriteName = "evt_menu2_bg_normal";
            // Both states use the same tab sprite and differ only in tint, icon background and the
            // selection marker.
            sprBackImage.spriteName = "com_tab_button";
            sprBackImage.color = new Color(0.23137255f, 0.1764706f, 0.12941177f);
            sprIcon.color = new Color(0.78039217f, 0.58431375f, 0.36862746f);
        }
        sprSelectImage.gameObject.SetActive(flag);
    }

    public void OnSelect(GameObject obj)
    {
        if (parentView)
        {
            parentView.OnSelectTitle(this.titleType);
        }
    }
}
