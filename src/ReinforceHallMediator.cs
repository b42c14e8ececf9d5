/// <summary>
/// Asks for the teams reinforcing the city and shows their number when they arrive; OK closes.
/// </summary>
public class ReinforceHallMediator : Mediator<ReinforceHallDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.reinforce_hall.title"), DI18n.T("dialog.reinforce_hall.desc"), DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
        AddListener(EventId.AllianceReinforceReceived, param1 => Refresh());
        Refresh();
        App.ProxyMgr.MarchProxy.GetReinforceMarches();
    }

    void Refresh()
    {
        View.lblCount.text = App.ProxyMgr.MarchProxy.ReinforceTeams.Count + "/" + MarchProxy.MaxReinforceMarchsCount;
    }
}
