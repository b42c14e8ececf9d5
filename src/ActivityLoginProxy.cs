using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The login reward: one reward a day of login, counted by the player record (accCounts, and
/// claimedAcc once today's is taken). ACC_REWARDS brings the rewards and posts
/// ActivityLoginReward. Listed in the activity dialog as the login reward, always open, with a
/// notice while today's reward is not taken.
/// </summary>
public class ActivityLoginProxy : UntimedActivityProxy
{
    private RpAccRewards mRewards;

    public override void DoInit()
    {
        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.LoginReward, this);
        App.SocketMgr.AddListener(common.ResponseId.ACC_REWARDS, OnRpAccRewards);
    }

    public override bool IsOpen()
    {
        return true;
    }

    public override bool HasNotify()
    {
        return !IsTodayClaimed();
    }

    public override ActivityData GetActivityData()
    {
        return new ActivityData(ActivityType.LoginReward)
        {
            icon = "icon_activity_login",
            name = DI18n.T("activity.login_reward.title"),
            subViewID = GUIViewId.ActivityLoginRewardView
        };
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.ACC_REWARDS, OnRpAccRewards);
        mRewards = null;
    }

    public bool IsTodayClaimed()
    {
        return App.ProxyMgr.PlayerProxy.player.claimedAcc;
    }

    public string GetSubTitle()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("days", App.ProxyMgr.PlayerProxy.player.accCounts);
        return DI18n.T("activity.login_reward.subtitle", param);
    }

    public void GetRewardList()
    {
        proto_structs.RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(common.RequestId.H_GET_ACC_REWARDS, rq.seqNum, rq, true);
    }

    public void ClaimReward(SocketMgr.SuccessCallback successCallback)
    {
        proto_structs.RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(common.RequestId.H_CLAIM_ACC_REWARD, rq.seqNum, rq, true, successCallback);
    }

    void OnRpAccRewards(object rp)
    {
        mRewards = rp as RpAccRewards;
        App.EventMgr.Post(EventId.ActivityLoginReward);
    }

    public int GetRewardCount()
    {
        return mRewards == null ? 0 : mRewards.rewards.Count;
    }

    public proto_structs.Reward GetReward(int index)
    {
        return mRewards.rewards[index];
    }
}
