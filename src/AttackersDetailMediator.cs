using proto_structs;

/// <summary>
/// Opened with the attacking march (MarchInfo): shows it and counts its arrival down once a
/// second; OK closes.
/// </summary>
public class AttackersDetailMediator : Mediator<AttackersDetailDialog>
{
    private MarchInfo _march;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        _march = param as MarchInfo;
        View.SetTexts(DI18n.T("dialog.attackers_detail.title"), DI18n.T("dialog.attackers_detail.desc"), DI18n.T("button.confirm"));
        View.lblAttacker.text = _march.playerInfo != null && _march.playerInfo.rpPlayerInfo != null ? _march.playerInfo.rpPlayerInfo.playerName : string.Empty;
        View.lblFrom.text = "X:" + _march.from.x + " Y:" + _march.from.y;
        View.hdlOk = () => View.CloseSelf();
        AddListener(EventId.HeartBeat, param1 => UpdateTime());
        UpdateTime();
    }

    void UpdateTime()
    {
        View.lblTime.text = MarchInfoMediator.ArrivalText(_march);
    }
}
