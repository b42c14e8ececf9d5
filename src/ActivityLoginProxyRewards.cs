using proto_structs;

public partial class ActivityLoginProxy
{
    private RpAccRewards mRewards;

    partial void RegisterRewards(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.ACC_REWARDS, OnRpAccRewards);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.ACC_REWARDS, OnRpAccRewards);
            mRewards = null;
        }
    }

    void OnRpAccRewards(object rp)
    {
        mRewards = rp as RpAccRewards;
        App.EventMgr.Post(EventId.ActivityLoginReward, mRewards);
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
