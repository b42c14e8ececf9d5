/*
 * Caches the latest daily kingdom quest reply and derives counts, reward states and checks from
 * it; it also sends refresh, accept and claim requests to the server. Most getters tolerate a
 * missing reply with 0, null or false, or with true for the collected check. Reward state compares
 * the cached score with star thresholds from config rows and checks the reply's claimed reward
 * ids. IsKingdomQuestHaveCanClaimed builds on this to report whether a completed quest or a
 * reached star reward is waiting.
 */
using common;
using proto_structs;
using System.Collections.Generic;

public class DailyKingdomQuestProxy : Proxy
{   
    public enum RewardState
    {
        UNFINISH = 0,       //未完成
        FINISH = 1,         //完成未领取
        COLLECTED = 2       //已领取
    }

    /// <summary>
    /// Last reply; null until the first one arrives. A reply of another type sets it back to null
    /// without posting the event.
    /// </summary>
    public RpDailyKingdomQuests questInfo;

    public DailyKingdomQuestProxy()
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
        App.SocketMgr.AddListener(ResponseId.DAILY_KINGDOM_QUEST_LIST, OnRpDailyKingdomQuestList);
    }

    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(ResponseId.DAILY_KINGDOM_QUEST_LIST, OnRpDailyKingdomQuestList);
    }

    private void OnRpDailyKingdomQuestList(object vo)
    {
        questInfo = vo as RpDailyKingdomQuests;
        if (questInfo != null)
        {
            App.EventMgr.Post(EventId.DailyActivityQuestUpdate, null);
        }
    }

    //刷新任务
    public void RefreshDailyKingdomQuest(DailyKingdomQuestRefreshType type)
    {
        RqRefreshDailyKingdomQuest vo = RequestVO.Create<RqRefreshDailyKingdomQuest>();
        vo.type = type;

        App.SocketMgr.SendProto(RequestId.H_REFRESH_DAILY_KINGDOM_QUEST, vo.rqData.seqNum, vo, true);
    }

    //接受任务
    public void AcceptDailyKingdomQuest(string questId, uint position)
    {
        RqDailyKingdomQuestOperation vo = RequestVO.Create<RqDailyKingdomQuestOperation>();
        vo.questId = questId;
        vo.position = position;

        App.SocketMgr.SendProto(RequestId.H_TAKE_DAILY_KINGDOM_QUEST, vo.rqData.seqNum, vo, true);
    }

    //领取任务奖励
    public void ClaimDailyKingdomQuest(string questId, uint position, SocketMgr.SuccessCallback cb)
    {
        RqDailyKingdomQuestOperation vo = RequestVO.Create<RqDailyKingdomQuestOperation>();
        vo.questId = questId;
        vo.position = position;

        App.SocketMgr.SendProto(RequestId.H_CLAIM_DAILY_KINGDOM_QUEST, vo.rqData.seqNum, vo, true, cb);
    }

    //领取星星奖励
    public void ClaimDailyKingdomQuestStarReward(string rewardKey, SocketMgr.SuccessCallback cb)
    {
        RqClaimDailyKingdomQuestReward vo = RequestVO.Create<RqClaimDailyKingdomQuestReward>();
        vo.rewardId = rewardKey;

        App.SocketMgr.SendProto(RequestId.H_CLAIM_DAILY_KINGDOM_QUEST_REWARD, vo.rqData.seqNum, vo, true, cb);
    }

    //获取已获取的星星数
    public int GetKingdomQuestAcquireStar()
    {
        if (questInfo != null)
        {
            return (int)questInfo.score;
        }
        return 0;
    }

    //获取已接受的任务数
    public int GetKingdomQuestAcceptedCount()
    {
        if (questInfo != null)
        {
            return (int)questInfo.takenQty;
        }
        return 0;
    }

    public int GetKingdomQuestMaxAcceptedCount()
    {
        return 10; 
    }

    //获取奖励信息
    public List<GDSKit.daily_quest_stars> GetAllRewardInfo()
    {
        return GDSKit.daily_quest_stars.Find(delegate (GDSKit.daily_quest_stars obj)
        {
            return true;
        });
    }

    //获取总的星星数
    public int GetTotalRewardStars()
    {
        List<GDSKit.daily_quest_stars> rewardList = GetAllRewardInfo();
        // Reports quest_stars of the last row Find returns; with no rows the index is -1 and the
        // list indexer throws.
        return rewardList[rewardList.Count - 1].quest_stars;
    }

    //根据jobid获取每日王国任务
    public DailyKingdomQuest GetKingdomQuestInfoByJobID(string jobID)
    {
        // Expects a reply to have arrived, because questInfo is dereferenced without a null check.
        foreach(DailyKingdomQuest one in questInfo.quests)
        {
            if(one.jobId == jobID)
            {
                return one;
            }
        }
        return null;
    }

    //根据下标获取每日王国任务
    public DailyKingdomQuest GetKingdomQuestInfoByIndex(int index)
    {
        // Bounds are checked against the quest count, but the match is on each quest's position
        // field; with 3 quests, index 3 returns null even if some quest has position 3.
        if (questInfo == null || index < 0 || index > questInfo.quests.Count-1)
        {
            return null;
        }

        foreach(DailyKingdomQuest one in questInfo.quests)
        {
            if (one.position == (uint)index)
            {
                return one;
            }
        }

        return null;
    }

    //获取剩余免费刷新次数
    public int GetKingdomFreeRefreshTimes()
    {
        if (questInfo != null)
        {
            return (int)questInfo.freeQty;
        }
        return 0;
    }

    //获取最小需要vip等级
    public int GetAdvanceRefreshNeedVIP()
    {
        List<GDSKit.vip> vipList = GDSKit.vip.Find(delegate (GDSKit.vip obj)
        {
            return true;
        });

        // Returns vip_level of the first row, in Find order, whose flag is exactly the string
        // TRUE; 999 when no row is.
        foreach (GDSKit.vip one in vipList)
        {
            if (one.vip_dailyquest_auto_legendary.Equals("TRUE"))
            {
                return one.vip_level;
            }
        }

        return 999;
    }

    public bool IsRewardColloected(string rewardKey)
    {
        if (questInfo == null)
        {
            // With no reply, every reward counts as collected.
            return true;
        }

        return questInfo.claimedRewards.Contains(rewardKey);
    }

    public DailyKingdomQuestProxy.RewardState GetRewardState(string rewardKey)
    {
        RewardState state = RewardState.UNFINISH;
        GDSKit.daily_quest_stars rewardGds = GDSKit.daily_quest_stars.GetInstance(rewardKey);
        // Example: a score of 12 against a row needing 10 gives FINISH, or COLLECTED if its key is
        // in claimedRewards; a row needing 15 stays UNFINISH.
        if(GetKingdomQuestAcquireStar() >= rewardGds.quest_stars)
        {
            if(IsRewardColloected(rewardKey))
            {
                state = RewardState.COLLECTED;
            }
            else
            {
                state = RewardState.FINISH;
            }
        }
        else
        {
            state = RewardState.UNFINISH;
        }

        return state;
    }

    public bool IsKingdomQuestUnlock()
    {
        return App.ProxyMgr.PlayerProxy.player.level >= GDSKit.function_unlock.GetInstance("daily_quest").player_level;
    }

    public bool IsKingdomQuestHaveCanClaimed()
    {
        if (questInfo == null)
        {
            return false;
        }

        // A completed quest is enough; otherwise each star reward row is checked for FINISH.
        foreach(DailyKingdomQuest one in questInfo.quests)
        {
            if (one.status == DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_COMPLETED)
            {
                return true;
            }
        }

        List<GDSKit.daily_quest_stars> rewardList = GetAllRewardInfo();
        foreach (GDSKit.daily_quest_stars one in rewardList)
        {
            if (GetRewardState(one.quest_stars_name) == DailyKingdomQuestProxy.RewardState.FINISH)
            {
                return true;
            }
        }

        return false;
    }

    public bool KingdomQuestCanRefresh()
    {
        if (questInfo == null)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, DI18n.T("popup.no_daily_quest_refresh"), null, null);
            return false;
        }

        // Refreshing is allowed only while at least one quest is ACCEPTED; otherwise, as with no
        // reply, a dialog explains and false is returned.
        foreach (DailyKingdomQuest one in questInfo.quests)
        {
            if (one.status == DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_ACCEPTED)
            {
                return true;
            }
        }

        App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, DI18n.T("popup.no_daily_quest_refresh"), null, null);
        return false;
    }
}
