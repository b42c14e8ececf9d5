using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opened with [troop name, level]: shows how many of it may be dismissed and the number picked on
/// the slider; OK closes.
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
        EventDelegate.Add(View.sliderQuantity.onChange, () => View.lblQuantity.text = ((ulong)Mathf.RoundToInt(View.sliderQuantity.value * max)).ToString());
        View.lblQuantity.text = "0";
        View.hdlOk = () => View.CloseSelf();
    }
}
