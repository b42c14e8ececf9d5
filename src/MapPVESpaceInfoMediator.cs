using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, MapTileVO). Shows the PVE tile; its menu attacks it with the team picked.
/// </summary>
public class MapPVESpaceInfoMediator : MapTileInfoMediator<MapPVESpaceInfoView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        MapTileVO vo = (MapTileVO)((object[])param)[1];
        mCoord = vo.coord;
        View.SetTile(DI18n.T("map.pvetile" + vo.pveLevel + ".name"), CoordText(mCoord), null);
        View.lblLevel.text = vo.pveLevel.ToString();
        View.hdlOnShareCoordClicked = ShareCoord;
        View.hdlBookMarkClick = Bookmark;
        View.SetMenuItemInfos(new List<CityInfoMenu.CityInfoMenuItemInfo>()
        {
            new CityInfoMenu.CityInfoMenuItemInfo("button.attack", "icon_menu_attack", null, () => SendMarch(App.ProxyMgr.MarchProxy.RequestAttackPVEMarch)),
        });
        OpenSquadMenu();
    }
}
