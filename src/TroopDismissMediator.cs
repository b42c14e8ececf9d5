using System.Collections.Generic;

/// <summary>
/// Opened with [troop name, level]: shows how many of it may be dismissed; OK, enabled for a typed
/// number from 1 to that, sends the dismissal through TroopProxy and closes once the server agrees.
/// </summary>
public class TroopDismissMediator : Mediator<TroopDismissDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        List<string> troop = (List<string>)param;
        string name = troop[0];
        int level = int.Parse(troop[1]);
        ulong max = App.ProxyMgr.TroopProxy.GetMaxCanDismissTroopCount(name, level);
        View.SetTexts(DI18n.T("dialog.troop_dismiss.title"), DI18n.T("dialog.troop_dismiss.desc"), DI18n.T("button.confirm"));
        View.lblTroop.text = App.ProxyMgr.TroopProxy.GetDi18nTroopName(name, level);
        View.lblMax.text = max.ToString();
        EventDelegate.Add(View.inputQuantity.onChange, () => View.btnOk.isEnabled = Quantity() >= 1 && Quantity() <= max);
        View.inputQuantity.value = string.Empty;
        View.hdlOk = () => App.ProxyMgr.TroopProxy.RequestTraining(common.RequestId.H_DISSMISS_UNIT, name, level, Quantity(), () => View.CloseSelf());
    }

    ulong Quantity()
    {
        ulong quantity;
        return ulong.TryParse(View.inputQuantity.value, out quantity) ? quantity : 0;
    }
}
