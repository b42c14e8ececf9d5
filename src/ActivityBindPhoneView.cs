/// <summary>
/// The view of the phone binding activity.
/// </summary>
public class ActivityBindPhoneView : ActivityInfoView
{
}
