/// <summary>
/// Shows the continuous charge activity.
/// </summary>
public class ActivityContinuousChargeMediator : ActivityInfoMediator<ActivityContinuousChargeView>
{
}
