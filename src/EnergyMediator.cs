/// <summary>
/// Shows the player's energy; buy sends the energy purchase and closes once the server agrees. A
/// player update refreshes the energy.
/// </summary>
public class EnergyMediator : Mediator<EnergyDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.energy.title"), DI18n.T("dialog.energy.desc"), DI18n.T("button.buy"));
        View.hdlOk = () => ScreenRequests.SendEmpty(common.RequestId.H_PUT_BUY_ENERGY_TIMES, () => View.CloseSelf());
        AddListener(EventId.PlayerUpdate, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        View.lblEnergy.text = App.ProxyMgr.PlayerProxy.GetCurrentEnergy().ToString();
    }
}
