using proto_structs;

/// <summary>
/// Opened with the tournament's id: shows its ranking of the alliance's members, the player marked;
/// OK closes.
/// </summary>
public class TournamentMemberRankMediator : Mediator<TournamentMemberRankDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.tournament.member_rank.title"), string.Empty, DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
        App.ProxyMgr.TournamentProxy.RequestTournamentMemberRank(param as string,
            rp => View.SetRanks((rp as RpTournamentMemberRankList).rankList, App.ProxyMgr.PlayerProxy.playerId));
    }
}
