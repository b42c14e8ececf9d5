using System.Collections;
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, MapTileVO). Shows the PVE tile; its attack opens the squad dialog with the
/// team picked against the tile's monsters, as a super PVE tile's does, the chrome hidden but the
/// tile's info until the dialog closes.
/// </summary>
public class MapPVESpaceInfoMediator : MapTileInfoMediator<MapPVESpaceInfoView>
{
    private MapTileVO mTile;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        mTile = (MapTileVO)((object[])param)[1];
        mCoord = mTile.coord;
        View.SetTile(DI18n.T("map.pvetile" + mTile.pveLevel + ".name"), CoordText(mCoord), null);
        View.lblLevel.text = mTile.pveLevel.ToString();
        View.hdlOnShareCoordClicked = ShareCoord;
        View.hdlBookMarkClick = Bookmark;
        View.SetMenuItemInfos(new List<CityInfoMenu.CityInfoMenuItemInfo>()
        {
            new CityInfoMenu.CityInfoMenuItemInfo("button.attack", "icon_btn_attack", null, OnAttackClicked, "MapPVESpaceInfoViewAttackButton"),
        });
        OpenSquadMenu();
    }

    private void OnAttackClicked()
    {
        App.EventMgr.Post(EventId.OpenNGUIEventListener, false);
        App.GUIMgr.MainChrome.HideInclude(new List<string>() { "CityInfoMenu" });
        App.GUIMgr.OpenDialog(GUIDialogId.PVESquadInfo, new object[] { SquadInfoType.Pve, mTeam, mTile }, null, ReturnToMenu());
    }

    private IEnumerator ReturnToMenu()
    {
        App.EventMgr.Post(EventId.OpenNGUIEventListener, true);
        App.GUIMgr.MainChrome.ResumeFromHide();
        yield break;
    }
}
