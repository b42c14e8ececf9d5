/// <summary>
/// Shows the summed expense activity.
/// </summary>
public class ActivitySumExpenseMediator : ActivityInfoMediator<ActivitySumExpenseView>
{
}
