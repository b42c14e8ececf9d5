using proto_structs;

/// <summary>
/// Opened with (tournament id, total or tier): shows that ranking of alliances, the player's
/// alliance marked; OK closes.
/// </summary>
public class TournamentAllianceRankMediator : Mediator<TournamentAllianceRankDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var p = param as Tupple<string, bool>;
        View.SetTexts(DI18n.T("dialog.tournament.alliance_rank.title"), string.Empty, DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
        App.ProxyMgr.TournamentProxy.RequestTournamentAllianceRank(p.Item1, p.Item2,
            rp => View.SetRanks((rp as RpTournamentAllianceRankList).rankList, App.ProxyMgr.PlayerProxy.player.allianceId));
    }
}
