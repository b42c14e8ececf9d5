/// <summary>
/// Shows the seven goals activity.
/// </summary>
public class ActivitySevenGoalMediator : ActivityInfoMediator<ActivitySevenGoalView>
{
}
