/*
 * A button that opens the map scene guide dialog. Init sets its localized title, and its root
 * moves between two fixed local positions: normal, which InitMenu applies, and full map.
 */
using UnityEngine;

public class MapGuideMenu : ChromeIconsMenu
{
	public UILabel lbl_title;
    public GameObject spr_icon;
    public Transform menu_root;

	#region Inherit from GUIMenu

	public override void InitMenu( Chrome chrome )
	{
		base.InitMenu( chrome );

        SetNormalMapPosition();
	}

	#endregion

    public void Init()
    {
		lbl_title.text = DI18n.T("button.world_map_illustration.name");
    }

	public void OnBtnClick()
	{
		App.GUIMgr.OpenDialog( GUIDialogId.MapSceneGuide );
	}

    public void SetFullMapPosition()
    {
        // Both positions are in the parent's local space; the full-map position sits 200 units
        // left of and 80 units above the normal one.
        menu_root.localPosition = new Vector3(200f, -24, 0);
    }

    public void SetNormalMapPosition()
    {
        menu_root.localPosition = new Vector3(400f, -104, 0);
    }
}
