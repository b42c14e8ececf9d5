/// <summary>
/// Shows the summed recharge activity.
/// </summary>
public class ActivitySumRechargeMediator : ActivityInfoMediator<ActivitySumRechargeView>
{
}
