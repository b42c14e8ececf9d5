using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, coordinate, MapCity, march id). Shows the city; for another player's city
/// the menu attacks it with the team picked or spies on it once the sentry lets him, for an alliance
/// member's sends the team picked to reinforce it or, opened with the member's mass (the mass list's
/// way to it), to join the mass, and shows its owner.
/// </summary>
public class MapCityInfoMediator : MapTileInfoMediator<MapCityInfoView>
{
    private MapCity _city;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = (object[])param;
        mCoord = (Coord)args[1];
        _city = (MapCity)args[2];
        string alliance = string.IsNullOrEmpty(_city.allianceTag) ? string.Empty : "[" + _city.allianceTag + "]";
        View.SetTile(string.IsNullOrEmpty(_city.cityName) ? _city.playerName : _city.cityName, CoordText(mCoord), alliance + _city.playerName);
        View.lblLevel.text = _city.cityLevel.ToString();
        View.lblPower.text = _city.playerPower.ToString();
        View.hdlOnShareCoordClicked = ShareCoord;
        View.hdlBookMarkClick = Bookmark;

        var menus = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        if (_city.playerId != App.ProxyMgr.PlayerProxy.playerId)
        {
            if (App.ProxyMgr.AllianceProxy.HasAlliance() && _city.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
            {
                menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.reinforce", "icon_menu_reinforce", null, () => SendMarch(App.ProxyMgr.MarchProxy.RequestReinforceMarch)));
                string massId = args.Length > 3 ? args[3] as string : null;
                if (massId != null)
                {
                    menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.JoinMass", "icon_btn_joinmass", null,
                        () => SendMarch((from, to, team, type) => App.ProxyMgr.MarchProxy.RequestJoinMassMarch(from, team, massId, type))));
                }
            }
            else
            {
                menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.attack", "icon_menu_attack", null, () => SendMarch(App.ProxyMgr.MarchProxy.RequestAttackCityMarch)));
                string spyRefusal = App.ProxyMgr.MarchProxy.AbleToSpy(_city.x, _city.y);
                menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.spy", "icon_menu_spy", spyRefusal, () =>
                {
                    App.GUIMgr.MainChrome.CloseCityInfoView();
                    App.ProxyMgr.MarchProxy.RequestSpy(_city.x, _city.y, _city.playerId);
                }, null, spyRefusal == null));
            }
            menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.player_info", "icon_menu_info", null, () =>
                App.GUIMgr.OpenDialog(GUIDialogId.PlayerOperate, _city.playerId)));
            OpenSquadMenu();
        }
        View.SetMenuItemInfos(menus);
    }
}
