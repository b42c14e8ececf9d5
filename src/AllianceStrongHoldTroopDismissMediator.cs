using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with [the units (RpUnitList), ...]: shows how many troops are in the pool; OK sends the
/// dismissal and closes once the server agrees.
/// </summary>
public class AllianceStrongHoldTroopDismissMediator : Mediator<AllianceStrongHoldTroopDismissDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var args = param as List<object>;
        RpUnitList units = args != null && args.Count > 0 ? args[0] as RpUnitList : null;
        View.SetTexts(DI18n.T("dialog.stronghold.dismiss.title"), DI18n.T("dialog.stronghold.dismiss.desc"), DI18n.T("button.dismiss"));
        View.lblCount.text = (units != null ? App.ProxyMgr.AllianceTerritoryProxy.CountStrongHoldGarrisonNum(units) : 0).ToString();
        View.hdlOk = () => ScreenRequests.SendEmpty(common.RequestId.H_POST_DISMISS_ALLIANCE_STRONGHOLD_UNIT, () => View.CloseSelf());
    }
}
