/// <summary>
/// Opened with a score reward's goal step: shows what it holds; claim asks for it and closes once
/// the server agrees.
/// </summary>
public class ActivitySevenGoalRewardMediator : Mediator<ActivitySevenGoalRewardDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        int step = (int)param;
        View.SetTexts(DI18n.T("dialog.seven_goal.reward.title"), DI18n.T("dialog.seven_goal.reward.desc"), DI18n.T("button.claim"));
        var rewards = GDSKit.seven_days_score_reward.GetInstance(step).seven_days_reward;
        var rows = UIGridItems.Fill<DropItem>(View.dropGrid, "DropItem", rewards.Length);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(DropItemVO.CreatDropItemVO((proto_structs.ItemType)rewards[i].type, rewards[i].name, rewards[i].count, DropItemVO.DropStyle.CountBelowIcon));
        }
        View.hdlOk = () =>
        {
            proto_structs.RqSevenGoalGet rq = RequestVO.Create<proto_structs.RqSevenGoalGet>();
            rq.type = "score";
            rq.id = step;
            App.SocketMgr.SendProto(common.RequestId.H_SEVEN_GOAL_GET_BIG, rq.rqData.seqNum, rq, true, () => View.CloseSelf());
        };
    }
}
