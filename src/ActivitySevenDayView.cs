/// <summary>
/// The view of the seven-day activity.
/// </summary>
public class ActivitySevenDayView : ActivityInfoView
{
}
