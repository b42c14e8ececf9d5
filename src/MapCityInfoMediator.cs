using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, coordinate, MapCity, march id). Shows the city; for another player's city
/// the menu attacks it with the team picked, spies on it, or shows its owner.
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
            menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.attack", "icon_menu_attack", null, () => SendMarch(App.ProxyMgr.MarchProxy.RequestAttackCityMarch)));
            menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.spy", "icon_menu_spy", null, () =>
            {
                App.GUIMgr.MainChrome.CloseCityInfoView();
                App.ProxyMgr.MarchProxy.RequestSpy(_city.x, _city.y, _city.playerId);
            }));
            menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.player_info", "icon_menu_info", null, () =>
                App.GUIMgr.OpenDialog(GUIDialogId.PlayerOperate, _city.playerId)));
            OpenSquadMenu();
        }
        View.SetMenuItemInfos(menus);
    }
}
