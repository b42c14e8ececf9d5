using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, coordinate, the boss's stronghold). Shows the boss; its menu attacks it
/// with the team picked.
/// </summary>
public class AllianceBossMapMediator : MapTileInfoMediator<AllianceBossMapView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = (object[])param;
        mCoord = (Coord)args[1];
        MapBossSummonStrongHold boss = (MapBossSummonStrongHold)args[2];
        View.SetTile(DI18n.T("alliance_boss." + boss.bossId + ".name"), CoordText(mCoord), "[" + boss.allianceTag + "]");
        View.hdlOnShareCoordClicked = ShareCoord;
        View.hdlBookMarkClick = Bookmark;
        View.SetMenuItemInfos(new List<CityInfoMenu.CityInfoMenuItemInfo>()
        {
            new CityInfoMenu.CityInfoMenuItemInfo("button.attack", "icon_menu_attack", null, () => SendMarch(App.ProxyMgr.MarchProxy.ReqAllianceBossAttackMarch)),
        });
        OpenSquadMenu();
    }
}
