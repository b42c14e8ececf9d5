/*
 * Finds the building's name from the open parameter, then writes one line for each city_building
 * row of that name into the levels label.
 */
using System.Text;

/// <summary>
/// Opened with a building's name (or its slot): lists every level of it in the city_building table.
/// </summary>
public class BuildingLevelInfoMediator : Mediator<BuildingLevelInfoDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        string name = param as string;
        // A slot number arrives boxed as a uint, so the string cast above left name null; an empty
        // slot keeps it null.
        if (param is uint)
        {
            proto_structs.Building b = App.ProxyMgr.CityProxy.GetBuilding((uint)param);
            name = b != null ? b.name : null;
        }
        View.lblTitle.text = DI18n.T("building." + name + ".name");
        var text = new StringBuilder();
        foreach (GDSKit.city_building row in GDSKit.city_building.Find(r => r.name == name))
        {
            // The casts drop fractions, so a row needing 1200.7 food shows 1200; the time comes
            // from CityProxy rather than the raw row.
            text.AppendLine(row.level + ": " + (int)row.need_food + " / " + (int)row.need_wood + " / " + (int)row.need_silver + " / " + TimeFormatter.FormatH2M2S2Colon(App.ProxyMgr.CityProxy.GetBuildingNeedTime(row)));
        }
        View.lblLevels.text = text.ToString();
        // Done after the text is set, so the scroll view starts at the top of the new list.
        View.scrollView.ResetPosition();
    }
}
