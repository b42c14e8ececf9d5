/// <summary>
/// The view of the seven goals activity.
/// </summary>
public class ActivitySevenGoalView : ActivityInfoView
{
}
