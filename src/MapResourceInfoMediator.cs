using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, coordinate, MapResource). Shows the resource tile and who gathers there;
/// its menu sends the team picked to gather (when nobody holds it, or the player does not).
/// </summary>
public class MapResourceInfoMediator : MapTileInfoMediator<MapResourceInfoView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = (object[])param;
        mCoord = (Coord)args[1];
        MapResource res = (MapResource)args[2];
        bool hasPlayer = res.owner != null && !string.IsNullOrEmpty(res.owner.playerId);
        bool mine = hasPlayer && res.owner.playerId == App.ProxyMgr.PlayerProxy.playerId;
        var menus = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        if (!mine)
        {
            menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.gather", "icon_menu_gather", null, () => SendMarch(App.ProxyMgr.MarchProxy.RequestMiningMarch)));
            OpenSquadMenu();
        }
        View.hdlOnShareCoordClicked = ShareCoord;
        View.hdlOnBookMarkClicked = Bookmark;
        View.hdlOnPlayerClicked = playerId => App.GUIMgr.OpenDialog(GUIDialogId.PlayerOperate, playerId);
        View.SetInfo(CoordText(mCoord), res, hasPlayer, mine ? RelationType.my : RelationType.otherCamp, false, menus);
    }
}
