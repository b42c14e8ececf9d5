using proto_structs;

/// <summary>
/// Opened with the training to confirm (an RqTraining); OK sends it and closes once the server
/// agrees.
/// </summary>
public class TrainingConfirmMediator : Mediator<TrainingConfirmDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        RqTraining rq = param as RqTraining;
        View.SetTexts(DI18n.T("dialog.training_confirm.title"), DI18n.T("dialog.training_confirm.desc"), DI18n.T("button.confirm"));
        View.lblTroop.text = App.ProxyMgr.TroopProxy.GetDi18nTroopName(rq.type, rq.level);
        View.lblQuantity.text = rq.quantity.ToString();
        View.hdlOk = () => App.SocketMgr.SendProto(common.RequestId.H_TRAIN_UNIT, rq.rqData.seqNum, rq, true, () => View.CloseSelf());
    }
}
