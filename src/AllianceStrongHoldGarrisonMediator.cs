using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with [the stronghold (AllianceTerritory), the page]: shows the troops in it against its
/// limit and, on the garrison page, its teams with their generals; OK closes, on the troop page
/// opening the dismissal of the player's troops in it.
/// </summary>
public class AllianceStrongHoldGarrisonMediator : Mediator<AllianceStrongHoldGarrisonDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var args = (List<object>)param;
        AllianceTerritory territory = (AllianceTerritory)args[0];
        var page = (AllianceStrongHoldGarrisonDialog.PageType)args[1];
        AllianceTerritoryProxy proxy = App.ProxyMgr.AllianceTerritoryProxy;
        View.SetTexts(AllianceTerritoryProxy.GetAllianceBuildingName(territory.type), DI18n.T("alliance.stronghold.page." + page.ToString().ToLower()),
            DI18n.T(page == AllianceStrongHoldGarrisonDialog.PageType.Troop ? "button.dismiss" : "button.confirm"));
        View.lblCount.text = proxy.CountTotalStrongHoldArmyNum(territory.stronghold) + "/" + proxy.GetStrongHoldGarrisonArmLimit();
        var generals = new List<General>();
        if (page == AllianceStrongHoldGarrisonDialog.PageType.Garrision && territory.stronghold != null)
        {
            territory.stronghold.teams.ForEach(team => generals.AddRange(team.generalList));
        }
        var rows = UIGridItems.Fill<SquadGeneralItem>(View.teamGrid, "SquadGeneralItem", generals.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(generals[i]);
        }
        View.hdlOk = () =>
        {
            View.CloseSelf();
            if (page == AllianceStrongHoldGarrisonDialog.PageType.Troop)
            {
                App.GUIMgr.OpenDialog(GUIDialogId.AllianceStrongHoldTroopDismiss, new List<object> { territory });
            }
        };
    }
}
