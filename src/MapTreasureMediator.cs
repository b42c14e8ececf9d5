using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, coordinate, MapTreasure). Shows the treasure; its menu sends the team
/// picked to take it.
/// </summary>
public class MapTreasureMediator : MapTileInfoMediator<MapTreasureView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = (object[])param;
        mCoord = (Coord)args[1];
        MapTreasure treasure = (MapTreasure)args[2];
        View.SetTile(DI18n.T("treasure." + treasure.tid + ".name"), CoordText(mCoord), treasure.playerName);
        View.lblAttackTimes.text = treasure.attackTimes.ToString();
        View.hdlOnShareCoordClicked = ShareCoord;
        View.hdlBookMarkClick = Bookmark;
        View.SetMenuItemInfos(new List<CityInfoMenu.CityInfoMenuItemInfo>()
        {
            new CityInfoMenu.CityInfoMenuItemInfo("button.treasure_march", "icon_menu_attack", null, () => SendMarch(App.ProxyMgr.MarchProxy.RequestTreasureMarch)),
        });
        OpenSquadMenu();
    }
}
