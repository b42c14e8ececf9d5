/// <summary>
/// Shows whether the camp war is open, the player's score with its reward boxes and the camp's
/// ranking (asked for on opening, again as a box is claimed); the ranking button opens the
/// ranking rewards. The heartbeat keeps the state current.
/// </summary>
public class CampWarDialogMediator : Mediator<CampWarDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.lblTitle.text = DI18n.T("dialog.camp_war.title");
        UIEventListener.Get(View.btnRankReward.gameObject).onClick = go =>
            App.GUIMgr.OpenDialog(GUIDialogId.CampWarRankReward, App.ProxyMgr.BorderFortressProxy.GetRankAwards());
        AddListener(EventId.HeartBeat, param1 => UpdateState());
        AddListener(EventId.FortressScoreInfoRecv, score => View.scoreView.SetDetailInfo(score as proto_structs.RpFrontierFortressScoreInfo));
        AddListener(EventId.FortressAwardInfoRecv, claimed => View.scoreView.OnRecvClaimAwardInfo(claimed as proto_structs.RpClaimFrontierFortressReward));
        UpdateState();
        View.scoreView.SetData();
        App.ProxyMgr.BorderFortressProxy.ReqSelfScoreInfo();
    }

    void UpdateState()
    {
        View.lblState.text = DI18n.T("dialog.camp_war.state." + App.ProxyMgr.BorderFortressProxy.CheckFortressStatus().ToString().ToLower());
    }
}
