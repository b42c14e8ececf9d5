/*
 * Shows which of the player's teams is stationed at the territory passed in. On OK it sends the
 * team MarchTeamProxy reports as available there as an alliance territory march. The march's start
 * comes from MarchProxy and its destination from the territory's own coordinates.
 */
using proto_structs;

/// <summary>
/// Opened with the building (AllianceTerritory): shows the player's team stationed there; OK
/// sends the available team to station there and closes.
/// </summary>
public class AllianceBuildingGarrisonMediator : Mediator<AllianceBuildingGarrisonDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AllianceTerritory territory = param as AllianceTerritory;
        AllianceTerritoryProxy proxy = App.ProxyMgr.AllianceTerritoryProxy;
        View.SetTexts(AllianceTerritoryProxy.GetAllianceBuildingName(territory.type), string.Empty, DI18n.T("button.garrison"));
        string teamId = proxy.GetStationMarchTeam(territory);
        // A null or empty team id reads as no station.
        View.lblStation.text = string.IsNullOrEmpty(teamId) ? DI18n.T("alliance.building.no_station") : teamId;
        View.hdlOk = () =>
        {
            MarchTeam team = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
            // With no available team, or when the confirmation check fails, no march is sent, but
            // the dialog still closes.
            if (team != null && App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(team))
            {
                MarchStartPositionType startType;
                Coord start;
                App.ProxyMgr.MarchProxy.GetMarchStartInfo(team, out startType, out start);
                Coord dst = new Coord();
                dst.x = (int)territory.x;
                dst.y = (int)territory.y;
                App.ProxyMgr.MarchProxy.CreatAllianceTerritoryMarch(start, dst, team.marchTeamId, startType);
            }
            View.CloseSelf();
        };
    }
}
