/*
 * Holds the daily activity quest state received from the server and answers whether any reward is
 * claimable. The quest reply replaces the quest list, the claimed reward ids and the update time.
 * It also writes the score into the DailyActivityData singleton, asks that singleton to re-sort
 * and then posts DailyActivityQuestUpdate. Claim and list requests are sent through SocketMgr.
 */
using proto_structs;
using common;
using System.Collections.Generic;
using UnityEngine;

public class DailyActivityProxy : Proxy
{
    public List<ActivityQuest> allquests = new List<ActivityQuest>();
    public List<string> claimedreward = new List<string>();
    public long lastUpdateAt;

    public DailyActivityProxy()
    {
    }

    public override void DoInit()
    {
        RegisterNetworkHandlers();
    }

    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
    }

    public void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(ResponseId.ACTIVITY_QUESTS, OnRpActivityQuest);
    }

    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(ResponseId.ACTIVITY_QUESTS, OnRpActivityQuest);
    }
    //是否有日常任务可以领取
    public bool CanClaimReward()
    {
        //星星奖励
        List<GDSKit.dailyactivity_reward> rewardList = GDSKit.dailyactivity_reward.Find(delegate (GDSKit.dailyactivity_reward obj)
        {
            return true;
        });

        foreach (GDSKit.dailyactivity_reward one in rewardList)
        {
            // Star rewards are checked first; any row whose state is FINISH is enough.
            if (DailyActivityData.GetInstance().GetRewardState(one.dailyactivity_reward_name) == DailyActivityData.RewardState.FINISH)
            {
                return true;
            }
        }
       
        //任务奖励
        List<ActivityQuest> dailyQuestList = App.ProxyMgr.DailyActivityProxy.allquests;
        // Then the quest list is scanned for a claimable quest; the result is false only when
        // neither check finds anything.
        foreach (ActivityQuest quest in dailyQuestList)
        {
            if (quest.claimState == ClaimButtonStatus.CanClaim)
            {
              return true;
            }
        }

        return false;
    }

    public void RequestClaimReward(string rewardKey, SocketMgr.SuccessCallback successcb)
    {
        RqClaimActivityQuest vo = RequestVO.Create<RqClaimActivityQuest>();
        vo.rewardId = rewardKey;

        App.SocketMgr.SendProto(RequestId.H_PUT_CLAIM_ACTIVITY_QUEST, vo.rqData.seqNum, vo, true, successcb);
    }

    public void RequestActivityQuestList()
    {
        RqData vo = RequestVO.CreateEmpty();

        App.SocketMgr.SendProto(RequestId.H_GET_ACTIVITY_QUEST_LIST, vo.seqNum, vo, true);
    }

    private void OnRpActivityQuest(object vo)
    {
        RpActivityQuests vo1 = vo as RpActivityQuests;
        DailyActivityData mData = DailyActivityData.GetInstance();
        // The reply is stored before SortQuestList runs and the event is posted, so both see the
        // new data.
        mData.CurrentScore = (int)vo1.score;
        this.allquests = vo1.quests;
        this.claimedreward = vo1.claimed;
        this.lastUpdateAt = vo1.updatedAt;

        mData.SortQuestList();
        App.EventMgr.Post(EventId.DailyActivityQuestUpdate, null);
    }
}
