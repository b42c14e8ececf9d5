using proto_structs;

/// <summary>
/// Opened with the tournament's id: asks for its ranking of the alliance's members; OK closes.
/// </summary>
public class TournamentMemberRankMediator : Mediator<TournamentMemberRankDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.tournament.member_rank.title"), string.Empty, DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
        RqTournamentMemberRankList rq = RequestVO.Create<RqTournamentMemberRankList>();
        rq.tournamentId = param as string;
        rq.playerId = App.ProxyMgr.PlayerProxy.playerId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_TOURNAMENT_RANK_ALLIANCE_MEMBER, rq.rqData.seqNum, rq, true);
    }
}
