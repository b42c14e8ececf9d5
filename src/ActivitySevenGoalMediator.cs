using System.Collections.Generic;

/// <summary>
/// Shows the seven goals activity: asks for the goals as it opens, and shows how many are reached
/// and a box a score reward, ready or collected by the score; a box opens its reward dialog.
/// </summary>
public class ActivitySevenGoalMediator : ActivityInfoMediator<ActivitySevenGoalView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.ActivitySevenGoalUpdate, p => Refresh());
        App.ProxyMgr.ActivitySevenGoalProxy.RequestList();
        Refresh();
    }

    void Refresh()
    {
        ActivitySevenGoalProxy proxy = App.ProxyMgr.ActivitySevenGoalProxy;
        View.lblScore.text = proxy.Score + "/" + GDSKit.seven_days_quest_reward.GetCount();
        List<GDSKit.seven_days_score_reward> rewards = GDSKit.seven_days_score_reward.Find(r => true);
        rewards.Sort((a, b) => a.goal_step.CompareTo(b.goal_step));
        var boxes = UIGridItems.Fill<DailyActivityRewardItem>(View.boxGrid, "DailyActivityRewardItem", rewards.Count);
        for (int i = 0; i < boxes.Count; i++)
        {
            int step = rewards[i].goal_step;
            boxes[i].lblScore.text = step.ToString();
            boxes[i].SetData(proxy.GetRewardState(step), i == boxes.Count - 1);
            UIEventListener.Get(boxes[i].gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.ActivitySevenGoalReward, step);
        }
    }
}
