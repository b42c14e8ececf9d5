/// <summary>
/// Shows whether the camp war is open and the player's score; the ranking button opens the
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
        UpdateState();
        View.scoreView.SetData();
    }

    void UpdateState()
    {
        View.lblState.text = DI18n.T("dialog.camp_war.state." + App.ProxyMgr.BorderFortressProxy.CheckFortressStatus().ToString().ToLower());
    }
}
