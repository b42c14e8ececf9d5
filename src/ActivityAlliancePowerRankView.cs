/// <summary>
/// The alliances' power ranking activity.
/// </summary>
public class ActivityAlliancePowerRankView : ActivityRankView
{
}
