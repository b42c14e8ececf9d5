/// <summary>
/// The view of the summed recharge activity.
/// </summary>
public class ActivitySumRechargeView : ActivityInfoView
{
}
