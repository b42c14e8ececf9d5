/// <summary>
/// The view of the level gift activity.
/// </summary>
public class ActivityLeveGiftView : ActivityInfoView
{
}
