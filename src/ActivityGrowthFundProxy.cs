using proto_structs;

/// <summary>
/// The growth fund as an activity: open from the first quest list until the fund is activated
/// and every quest claimed, with a notice while a quest of the active fund waits to be claimed.
/// </summary>
public class ActivityGrowthFundProxy : UntimedActivityProxy
{
    public override void DoInit()
    {
        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.GrowthFund, this);
    }

    public override bool IsOpen()
    {
        RpGrowthFundQuest fund = App.ProxyMgr.ActivityLevelGiftProxy.FundQues;
        if (fund == null)
        {
            return false;
        }
        if (!fund.isActivate)
        {
            return true;
        }
        return fund.quests.Exists(quest => quest.status != GrowthFundQuestStatus.GROWTHFUND_STATUS_CLAIMED);
    }

    public override bool HasNotify()
    {
        RpGrowthFundQuest fund = App.ProxyMgr.ActivityLevelGiftProxy.FundQues;
        return fund != null && fund.isActivate && fund.quests.Exists(quest => quest.status == GrowthFundQuestStatus.GROWTHFUND_STATUS_COMPLTED);
    }

    public override ActivityData GetActivityData()
    {
        return new ActivityData(ActivityType.GrowthFund)
        {
            icon = "icon_activity_growth_fund",
            name = DI18n.T("activity.growth_fund.title"),
            subViewID = GUIViewId.ActivityGrowthFundView
        };
    }
}
