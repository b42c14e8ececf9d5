using proto_structs;

/// <summary>
/// Opened with the team's position (a uint, or (position, ...)): shows the team; the defence button
/// makes it the city's defence team, or stops that for the defence team. New teams refresh it.
/// </summary>
public class SquadCenterMediator : Mediator<SquadCenterView>
{
    private uint _position;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var pair = param as Tupple<uint, uint>;
        _position = pair != null ? pair.Item1 : System.Convert.ToUInt32(param);
        UIEventListener.Get(View.btnDefence.gameObject).onClick = go => ToggleDefence();
        AddListener(EventId.MarchTeamsReceived, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        MarchTeam team = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(_position);
        var dict = DI18n.GetCachedReplaceDic();
        dict.Add("index", _position + 1);
        View.lblTitle.text = DI18n.T("dialog.squad.title", dict);
        View.lblPower.text = team != null ? team.power.ToString() : "0";
        View.lblSpeed.text = team != null ? team.speed.ToString() : "0";
        SquadGeneralItem.Fill(View.generalGrid, team);
        bool isDefence = team != null && App.ProxyMgr.MarchTeamProxy.GetDefenseTeamPosition() == team.position;
        View.btnDefence.isEnabled = team != null;
        View.lblBtnDefence.text = DI18n.T(isDefence ? "button.cancel_defence" : "button.set_defence");
    }

    void ToggleDefence()
    {
        MarchTeam team = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(_position);
        if (team == null)
        {
            return;
        }
        MarchTeamVO vo = new MarchTeamVO();
        vo.cityId = App.ProxyMgr.CityProxy.city.id;
        vo.marchTeamId = team.marchTeamId;
        vo.position = team.position;
        bool isDefence = App.ProxyMgr.MarchTeamProxy.GetDefenseTeamPosition() == team.position;
        App.ProxyMgr.MarchTeamProxy.SetDefenceMarchTeam(vo, isDefence ? MarchTeamOperation.CANCLE_DEFENCE : MarchTeamOperation.SET_DEFENCE);
    }
}
