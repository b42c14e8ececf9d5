/// <summary>
/// The view of the continuous charge activity.
/// </summary>
public class ActivityContinuousChargeView : ActivityInfoView
{
}
