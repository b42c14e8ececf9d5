/// <summary>
/// The alliances' power ranking activity, judged on the alliances' power ranking.
/// </summary>
public class ActivityAlliancePowerRankMediator : ActivityRankMediator<ActivityAlliancePowerRankView>
{
    protected override RankListView.FilterTitleType RankTitle { get { return RankListView.FilterTitleType.Alliance; } }
    protected override RankListView.PlayerFilterType RankFilter { get { return RankListView.PlayerFilterType.AlliancePower; } }
}
