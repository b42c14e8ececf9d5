using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, coordinate, MapTreasure). Shows the treasure, who holds it and how many
/// attacks it has taken. For a treasure not the player's own, the menu
/// sends the team picked to take it, unless he has robbed it already, it has taken all the attacks
/// it may or his robberies are used up, and spies on it once the sentry lets him.
/// </summary>
public class MapTreasureMediator : MapTileInfoMediator<MapTreasureView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = (object[])param;
        mCoord = (Coord)args[1];
        MapTreasure treasure = (MapTreasure)args[2];
        TreasureProxy proxy = App.ProxyMgr.TreasureProxy;
        View.SetTile(DI18n.T("treasure." + treasure.tid + ".name"), CoordText(mCoord), treasure.playerName);
        View.lblAttackTimes.text = treasure.attackTimes.ToString();
        View.hdlOnShareCoordClicked = ShareCoord;
        View.hdlBookMarkClick = Bookmark;
        var menus = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        if (treasure.pid != App.ProxyMgr.PlayerProxy.playerId)
        {
            string refusal = null;
            if (proxy.AlreadyHijackThisTreasure(treasure))
            {
                refusal = DI18n.T("dialog.treasure.already_robbed");
            }
            else if (proxy.IsBeAttackMaxTimes(treasure.attackTimes, treasure.tid))
            {
                refusal = DI18n.T("dialog.treasure.attack_times_max");
            }
            else if (proxy.GetLeftHijackTimes() == 0)
            {
                refusal = DI18n.T("dialog.treasure.rob_times_used");
            }
            menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.treasure_march", "icon_menu_attack", refusal,
                () => SendMarch(App.ProxyMgr.MarchProxy.RequestTreasureMarch), null, refusal == null));
            string spyRefusal = proxy.AbleToSpy();
            menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.spy", "icon_menu_spy", spyRefusal, () =>
            {
                App.GUIMgr.MainChrome.CloseCityInfoView();
                App.ProxyMgr.MarchProxy.RequestSpy((uint)mCoord.x, (uint)mCoord.y, treasure.pid);
            }, null, string.IsNullOrEmpty(spyRefusal)));
            OpenSquadMenu();
        }
        View.SetMenuItemInfos(menus);
    }
}
