/// <summary>
/// Shows the seven-day activity.
/// </summary>
public class ActivitySevenDayMediator : ActivityInfoMediator<ActivitySevenDayView>
{
}
