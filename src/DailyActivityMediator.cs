using System.Collections.Generic;

/// <summary>
/// Asks for the day's activity quests and shows the score and one box a reward level, ready or
/// collected by the score; a box opens its collect dialog.
/// </summary>
public class DailyActivityMediator : Mediator<DailyActivityDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.lblTitle.text = DI18n.T("dialog.daily_activity.title");
        AddListener(EventId.DailyActivityQuestUpdate, param1 => Refresh());
        App.ProxyMgr.DailyActivityProxy.RequestActivityQuestList();
        Refresh();
    }

    void Refresh()
    {
        View.lblScore.text = DailyActivityData.GetInstance().CurrentScore.ToString();
        List<GDSKit.dailyactivity_reward> rewards = GDSKit.dailyactivity_reward.Find(r => true);
        rewards.Sort((a, b) => a.need_dailyactivity_score.CompareTo(b.need_dailyactivity_score));
        var boxes = UIGridItems.Fill<DailyActivityRewardItem>(View.boxGrid, "DailyActivityRewardItem", rewards.Count);
        for (int i = 0; i < boxes.Count; i++)
        {
            GDSKit.dailyactivity_reward reward = rewards[i];
            boxes[i].lblScore.text = reward.need_dailyactivity_score.ToString();
            boxes[i].SetData(DailyActivityData.GetInstance().GetRewardState(reward.dailyactivity_reward_name), i == boxes.Count - 1);
            UIEventListener.Get(boxes[i].gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.DailyActivityCollect, reward.dailyactivity_reward_name);
        }
    }
}
