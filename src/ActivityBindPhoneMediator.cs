/// <summary>
/// Shows the phone binding activity.
/// </summary>
public class ActivityBindPhoneMediator : ActivityInfoMediator<ActivityBindPhoneView>
{
}
