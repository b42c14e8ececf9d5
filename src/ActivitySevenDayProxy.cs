/// <summary>
/// The seven-day login: the rewards of sevendays_login, one a login day, listed in the activity
/// dialog while the player is within its days (the days counted as for the login reward), with a
/// notice while today's reward is not taken.
/// </summary>
public class ActivitySevenDayProxy : UntimedActivityProxy
{
    public override void DoInit()
    {
        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.SevenDay, this);
    }

    public override bool IsOpen()
    {
        return App.ProxyMgr.PlayerProxy.player.accCounts <= GDSKit.sevendays_login.GetCount();
    }

    public override bool HasNotify()
    {
        return !App.ProxyMgr.ActivityLoginProxy.IsTodayClaimed();
    }

    public override ActivityData GetActivityData()
    {
        return new ActivityData(ActivityType.SevenDay)
        {
            icon = "icon_activity_sevenday",
            name = DI18n.T("button.sevendaylogin"),
            subViewID = GUIViewId.ActivitySevenDayView
        };
    }
}
