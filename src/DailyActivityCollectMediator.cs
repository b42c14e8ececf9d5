using System.Collections.Generic;

/// <summary>
/// Opened with the reward's id, or {reward: id, type: "campwar"} for a camp war box. Shows what the
/// box holds (a daily activity reward's content, a camp war box's border fortress rewards); collect claims it from the daily activity, or from the camp war for a camp war box,
/// and closes once the server agrees.
/// </summary>
public class DailyActivityCollectMediator : Mediator<DailyActivityCollectDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        string rewardId = param as string;
        bool campWar = false;
        var dict = param as Dictionary<string, string>;
        if (dict != null)
        {
            rewardId = dict["reward"];
            string type;
            campWar = dict.TryGetValue("type", out type) && type == "campwar";
        }
        View.SetTexts(DI18n.T("dialog.daily_activity.collect.title"), DI18n.T("dialog.daily_activity.collect.desc"), DI18n.T("button.collect"));
        var drops = new List<DropItemVO>();
        if (campWar)
        {
            foreach (var reward in GDSKit.border_fortress_reward.GetInstance(rewardId).rewards)
            {
                drops.Add(DropItemVO.CreatDropItemVO((proto_structs.ItemType)reward.type, reward.id, reward.number, DropItemVO.DropStyle.CountBelowIcon));
            }
        }
        GDSKit.dailyactivity_reward gds = campWar ? null : GDSKit.dailyactivity_reward.GetInstance(rewardId);
        if (gds != null)
        {
            foreach (var content in gds.dailyactivity_reward_content)
            {
                drops.Add(DropItemVO.CreatDropItemVO((proto_structs.ItemType)content.reward_type, content.reward_name, content.item_quantity, DropItemVO.DropStyle.CountBelowIcon));
            }
        }
        var rows = UIGridItems.Fill<DropItem>(View.dropGrid, "DropItem", drops.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(drops[i]);
        }
        View.hdlOk = () =>
        {
            if (campWar)
                App.ProxyMgr.BorderFortressProxy.ReqClaimAward(rewardId, true, () => View.CloseSelf());
            else
                App.ProxyMgr.DailyActivityProxy.RequestClaimReward(rewardId, () => View.CloseSelf());
        };
    }
}
