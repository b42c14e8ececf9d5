using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The daily activity's score and what it has earned: a score reward is finished once the score
/// reaches the reward's need, and collected once claimed. The quests sort with those to claim
/// first.
/// </summary>
public class DailyActivityData
{
    public enum RewardState
    {
        UNFINISH,
        FINISH,
        COLLECTED,
    }

    private static DailyActivityData sInstance;

    public int CurrentScore;

    public static DailyActivityData GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new DailyActivityData();
        }
        return sInstance;
    }

    public RewardState GetRewardState(string rewardName)
    {
        if (App.ProxyMgr.DailyActivityProxy.claimedreward.Contains(rewardName))
        {
            return RewardState.COLLECTED;
        }
        GDSKit.dailyactivity_reward reward = GDSKit.dailyactivity_reward.GetInstance(rewardName);
        return CurrentScore >= reward.need_dailyactivity_score ? RewardState.FINISH : RewardState.UNFINISH;
    }

    /// <summary>
    /// Quests to claim first, then those still open, then those claimed; the server's order within
    /// each.
    /// </summary>
    public void SortQuestList()
    {
        List<ActivityQuest> quests = App.ProxyMgr.DailyActivityProxy.allquests;
        List<ActivityQuest> sorted = new List<ActivityQuest>(quests.Count);
        sorted.AddRange(quests.FindAll(quest => quest.claimState == ClaimButtonStatus.CanClaim));
        sorted.AddRange(quests.FindAll(quest => quest.claimState == ClaimButtonStatus.CantClaim));
        sorted.AddRange(quests.FindAll(quest => quest.claimState == ClaimButtonStatus.HasClaim));
        quests.Clear();
        quests.AddRange(sorted);
    }
}
