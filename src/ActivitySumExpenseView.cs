/// <summary>
/// The view of the summed expense activity.
/// </summary>
public class ActivitySumExpenseView : ActivityInfoView
{
}
