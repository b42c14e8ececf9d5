/// <summary>
/// The players' power ranking activity.
/// </summary>
public class ActivityPlayerPowerRankView : ActivityRankView
{
}
