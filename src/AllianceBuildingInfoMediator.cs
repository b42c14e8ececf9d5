/*
 * Fills the alliance building dialog from either form of parameter, reducing both to a territory
 * record and its building config. Endurance, construction state and the OK action all come from
 * these two values at open time.
 */
using proto_structs;

/// <summary>
/// Opened with the building (an AllianceTerritoryView.AllianceBuilding, or its AllianceTerritory):
/// shows it; for the alliance's own building OK removes it, otherwise OK closes.
/// </summary>
public class AllianceBuildingInfoMediator : Mediator<AllianceBuildingInfoDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var building = param as AllianceTerritoryView.AllianceBuilding;
        AllianceTerritory territory = building != null ? building.building_status : param as AllianceTerritory;
        GDSKit.alliance_building cfg = building != null ? building.building_cfg : GDSKit.alliance_building.GetInstance(territory.type);
        AllianceTerritoryProxy proxy = App.ProxyMgr.AllianceTerritoryProxy;
        // own is fixed when the dialog opens, and the OK handler uses that captured value.
        bool own = App.ProxyMgr.AllianceProxy.IsSameAlliance(territory.aid);
        View.SetTexts(AllianceTerritoryProxy.GetAllianceBuildingName(territory.type), string.Empty, DI18n.T(own ? "button.remove" : "button.confirm"));
        View.lblCoord.text = "X:" + territory.x + " Y:" + territory.y;
        int limit = cfg != null ? cfg.endure_limit : 0;
        // Without a config the limit is 0 and the stored endurance is shown as is, e.g. 350/0.
        // With a config, the current value is worked out from the stored endurance, its update
        // time, the buff and the recovery rate.
        int endurance = cfg != null ? proxy.GetCurrEndsure(limit, territory.endurance, territory.enduranceUpdatedAt, territory.enduBuffIn10K, cfg.endure_recover) : territory.endurance;
        View.lblEndurance.text = endurance + "/" + limit;
        View.lblState.text = DI18n.T(proxy.IsFinishConstruction(territory, cfg) ? "alliance.building.built" : "alliance.building.building");
        View.hdlOk = () =>
        {
            if (own)
            {
                proxy.ReqDeleteBuilding(territory.id, territory.x, territory.y);
            }
            View.CloseSelf();
        };
    }
}
