/*
 * Lists the monthly card entry for the activity manager: it is open unless payments are closed in
 * AppEnv, its notify flag follows PaymentProxy's reward check, and it has no start time or
 * countdown.
 */
using GDSKit;
using SLua;

public class ActivityPaymentProxy : Proxy, IActivityProxy
{

    public override void DoInit()
    {
        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.PayMent,this);
    }

    public override void DoDestroy()
    {
    }

    public bool IsOpen()
    {
        if (AppEnv.ClosePayment)
            return false;
        return true;
    }

    public bool HasNotify()
    {
        return App.ProxyMgr.PaymentProxy.CanGetPayMentReward();
    }

    public ActivityData GetActivityData()
    {
        return new ActivityData(ActivityType.PayMent)
        {
            icon = "icon_activity_card",
            name = DI18n.T("monthly_card.title"),
            subViewID = GUIViewId.ActivityPaymentView
        };
    }

    public ulong GetStartTime()
    {
        // Zero start and remaining time go with IsShowCountDown returning false.
        return 0;
    }

    public bool IsShowCountDown()
    {
        return false;
    }

    public int GetRemainingTime()
    {
        return 0;
    }
}
