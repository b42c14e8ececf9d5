/// <summary>
/// Shows the level gift activity.
/// </summary>
public class ActivityLeveGiftMediator : ActivityInfoMediator<ActivityLeveGiftView>
{
}
