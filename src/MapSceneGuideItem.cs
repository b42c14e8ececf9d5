/*
 * One selectable row of the world map guide list: SetData localizes the entry name, keeps the raw
 * name for matching the selection, and applies the selected or unselected look.
 */
using UnityEngine;

public class MapSceneGuideItem : MonoBehaviour
{
    public UILabel lbl_name;
    public UISprite spr_icon;
    public GameObject obj_select_item;
    public GameObject obj_select_outline;

    public Color select_color;
    public Color icon_normal_color;

    private string item_name;

    public string Name
    {
        get { return item_name; }
    }

    public void SetData(GDSKit.world_map_illustration data, bool ifSelect)
    {
        lbl_name.text = DI18n.T(string.Format("dialog.world_map_illustration.{0}.name", data.world_map_illustration_name));
        item_name = data.world_map_illustration_name;
        SetSelected(ifSelect);
    }

    public void SetSelected(bool state)
    {
        Utils.SetActive(obj_select_item, state);
        Utils.SetActive(obj_select_outline, state);
        // Selected rows use select_color for the name and a white icon; unselected rows use a
        // white name and icon_normal_color for the icon.
        lbl_name.color = state ? select_color : Color.white;
        spr_icon.color = state ? Color.white : icon_normal_color;
    }
}
