/// <summary>
/// The players' power ranking activity, judged on the players' power ranking.
/// </summary>
public class ActivityPlayerPowerRankMediator : ActivityRankMediator<ActivityPlayerPowerRankView>
{
}
