/// <summary>
/// Shows the seven goals' big reward; claim asks for it and closes once the server agrees.
/// </summary>
public class ActivitySevenGoalRewardMediator : Mediator<ActivitySevenGoalRewardDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.seven_goal.reward.title"), DI18n.T("dialog.seven_goal.reward.desc"), DI18n.T("button.claim"));
        View.hdlOk = () =>
        {
            proto_structs.RqSevenGoalGet rq = RequestVO.Create<proto_structs.RqSevenGoalGet>();
            App.SocketMgr.SendProto(common.RequestId.H_SEVEN_GOAL_GET_BIG, rq.rqData.seqNum, rq, true, () => View.CloseSelf());
        };
    }
}
