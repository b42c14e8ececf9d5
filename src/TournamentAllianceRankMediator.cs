using proto_structs;

/// <summary>
/// Opened with (tournament id, total or tier): asks for that ranking of alliances, for the player's
/// alliance; OK closes.
/// </summary>
public class TournamentAllianceRankMediator : Mediator<TournamentAllianceRankDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var p = param as Tupple<string, bool>;
        View.SetTexts(DI18n.T("dialog.tournament.alliance_rank.title"), string.Empty, DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
        RqTournamentAllianceRankList rq = RequestVO.Create<RqTournamentAllianceRankList>();
        rq.tournamentId = p.Item1;
        rq.isTotal = p.Item2;
        rq.allianceId = App.ProxyMgr.PlayerProxy.player.allianceId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_TOURNAMENT_ALLIANCE_RANK_LIST, rq.rqData.seqNum, rq, true);
    }
}
