using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with [the stronghold (AllianceTerritory)]: shows how many of the player's troops are in
/// it; OK sends their dismissal and closes once the server agrees.
/// </summary>
public class AllianceStrongHoldTroopDismissMediator : Mediator<AllianceStrongHoldTroopDismissDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AllianceTerritory territory = (AllianceTerritory)((List<object>)param)[0];
        View.SetTexts(DI18n.T("dialog.stronghold.dismiss.title"), DI18n.T("dialog.stronghold.dismiss.desc"), DI18n.T("button.dismiss"));
        View.lblCount.text = App.ProxyMgr.AllianceTerritoryProxy.CountTotalStrongHoldArmyNum(territory.stronghold, true).ToString();
        View.hdlOk = () => ScreenRequests.SendEmpty(common.RequestId.H_POST_DISMISS_ALLIANCE_STRONGHOLD_UNIT, () => View.CloseSelf());
    }
}
