using proto_structs;

/// <summary>
/// Opened with a MarchVO: shows the march and counts its arrival down once a second; for the
/// player's own march OK recalls its team and closes once the server agrees, for another's it
/// closes.
/// </summary>
public class MarchInfoMediator : Mediator<MarchInfoDialog>
{
    private MarchVO _march;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        _march = param as MarchVO;
        MarchInfo info = _march.MarchInfo;
        bool mine = info.playerInfo != null && info.playerInfo.rpPlayerInfo != null && info.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId;
        View.SetTexts(DI18n.T("dialog.march_info.title"), _march.GetOrientationDesc(), DI18n.T(mine ? "button.recall" : "button.confirm"));
        View.lblPlayer.text = info.playerInfo != null && info.playerInfo.rpPlayerInfo != null ? info.playerInfo.rpPlayerInfo.playerName : string.Empty;
        View.lblFrom.text = "X:" + info.from.x + " Y:" + info.from.y;
        View.lblTo.text = "X:" + info.to.x + " Y:" + info.to.y;
        View.lblDestination.text = _march.GetDestinationName();
        View.hdlOk = () =>
        {
            if (mine)
                App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(info.marchTeamId, () => View.CloseSelf());
            else
                View.CloseSelf();
        };
        AddListener(EventId.HeartBeat, param1 => UpdateTime());
        UpdateTime();
    }

    void UpdateTime()
    {
        View.lblTime.text = ArrivalText(_march.MarchInfo);
    }

    /// <summary>
    /// The time a march has left to its end (its job's endAt), "00:00:00" for a march with no job.
    /// </summary>
    public static string ArrivalText(MarchInfo march)
    {
        long left = march.jobParams != null ? (long)march.jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime : 0;
        return TimeFormatter.FormatH2M2S2Colon((int)System.Math.Max(0, left));
    }
}
