using System.Collections.Generic;
using common;
using proto_structs;

/// <summary>
/// The seven goals: the goals of seven_days_quest_reward the player reaches in his first days,
/// their count his score, and the score rewards (seven_days_score_reward, its goal_step the score
/// it needs) claimed once each. SEVEN_GOAL_LIST brings them, with the activity's end, and posts
/// ActivitySevenGoalUpdate. Listed in the activity dialog until its end, with a notice while a
/// reached score reward is not claimed.
/// </summary>
public class ActivitySevenGoalProxy : Proxy, IActivityProxy
{
    private RpSevenGoalList mList;

    public override void DoInit()
    {
        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.SevenGoal, this);
        App.SocketMgr.AddListener(ResponseId.SEVEN_GOAL_LIST, OnRpSevenGoalList);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(ResponseId.SEVEN_GOAL_LIST, OnRpSevenGoalList);
        mList = null;
    }

    private void OnRpSevenGoalList(object vo)
    {
        mList = vo as RpSevenGoalList;
        App.EventMgr.Post(EventId.ActivitySevenGoalUpdate, null);
    }

    public void RequestList()
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_SEVEN_GOAL_LIST, rq.seqNum, rq, true);
    }

    public int Score
    {
        get { return mList != null ? mList.done.Count : 0; }
    }

    public DailyActivityData.RewardState GetRewardState(int goalStep)
    {
        if (mList != null && mList.claimed.Contains(goalStep))
        {
            return DailyActivityData.RewardState.COLLECTED;
        }
        return Score >= goalStep ? DailyActivityData.RewardState.FINISH : DailyActivityData.RewardState.UNFINISH;
    }

    public bool IsOpen()
    {
        return mList != null && mList.endAt > App.ProxyMgr.ApplicationProxy.CurrentServerTime;
    }

    public bool HasNotify()
    {
        return GDSKit.seven_days_score_reward.Find(r => GetRewardState(r.goal_step) == DailyActivityData.RewardState.FINISH).Count > 0;
    }

    public ActivityData GetActivityData()
    {
        return new ActivityData(ActivityType.SevenGoal)
        {
            icon = "icon_activity_sevengoal",
            name = DI18n.T("activity.seven_goal.title"),
            subViewID = GUIViewId.ActivitySevenGoalView
        };
    }

    public ulong GetStartTime()
    {
        return 0;
    }

    public bool IsShowCountDown()
    {
        return true;
    }

    public int GetRemainingTime()
    {
        return mList != null ? (int)App.ProxyMgr.ApplicationProxy.SecondsRemain(mList.endAt) : 0;
    }
}
