using proto_structs;

/// <summary>
/// Opened with the team's position (or [position, ...]): shows the team at it.
/// </summary>
public class SquadPopupMediator : Mediator<SquadPopup>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = param as object[];
        uint position = System.Convert.ToUInt32(args != null ? args[0] : param);
        MarchTeam team = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(position);
        View.lblPower.text = team != null ? team.power.ToString() : "0";
        SquadGeneralItem.Fill(View.generalGrid, team);
    }
}
