using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with [the units (RpUnitList)]: shows how many troops they are; OK closes.
/// </summary>
public class AllianceStrongHoldTroopMediator : Mediator<AllianceStrongHoldTroopDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var args = param as List<object>;
        RpUnitList units = args != null && args.Count > 0 ? args[0] as RpUnitList : null;
        View.SetTexts(DI18n.T("dialog.stronghold.troop.title"), DI18n.T("dialog.stronghold.troop.desc"), DI18n.T("button.confirm"));
        View.lblCount.text = (units != null ? App.ProxyMgr.AllianceTerritoryProxy.CountStrongHoldGarrisonNum(units) : 0).ToString();
        View.hdlOk = () => View.CloseSelf();
    }
}
