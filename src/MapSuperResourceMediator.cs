/*
 * Fills the info panel for a resource tile on the map and offers one menu action, which starts a
 * gathering march to the tile. The param is an object array whose second and third elements are
 * cast to the coordinate and the resource record, so a wrong layout fails at these casts.
 */
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with (view id, coordinate, MapSuperResource). Shows the tile; its menu sends the team
/// picked to gather there.
/// </summary>
public class MapSuperResourceMediator : MapTileInfoMediator<MapSuperResourceView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = (object[])param;
        mCoord = (Coord)args[1];
        MapSuperResource res = (MapSuperResource)args[2];
        // The alliance line is empty when the tile has no tag; otherwise, e.g., tag ABC and name
        // Foo give "[ABC]Foo".
        string alliance = string.IsNullOrEmpty(res.allianceTag) ? string.Empty : "[" + res.allianceTag + "]" + res.allianceName;
        View.SetTile(DI18n.T(MapProxy.GetMapResourceNameKey(res.resourceType, res.resourceLevel)), CoordText(mCoord), alliance);
        View.lblRemain.text = res.resourceRemain.ToString();
        View.hdlOnShareCoordClicked = ShareCoord;
        View.hdlBookMarkClick = Bookmark;
        View.SetMenuItemInfos(new List<CityInfoMenu.CityInfoMenuItemInfo>()
        {
            new CityInfoMenu.CityInfoMenuItemInfo("button.gather", "icon_menu_gather", null, () => SendMarch(App.ProxyMgr.MarchProxy.RequestMiningMarch)),
        });
        OpenSquadMenu();
    }
}
