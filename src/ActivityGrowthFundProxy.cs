using proto_structs;

/// <summary>
/// The growth fund as an activity: open from the first quest list until the fund is activated
/// and every quest claimed.
/// </summary>
public class ActivityGrowthFundProxy : Proxy
{
    public bool IsOpen()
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
}
