using UnityEngine;
using proto_structs;

/// <summary>
/// A general of a march team with the troops it leads.
/// </summary>
public class SquadGeneralItem : MonoBehaviour
{
    public UILabel lblGeneral;
    public UILabel lblTroop;
    public UILabel lblQuantity;

    public void SetData(General general)
    {
        lblGeneral.text = DI18n.T("general." + general.name + ".name");
        lblTroop.text = App.ProxyMgr.TroopProxy.GetDi18nTroopName(general.unitType, general.unitLevel);
        lblQuantity.text = general.unitQty.ToString();
    }

    /// <summary>
    /// One row a general of the team (none without a team).
    /// </summary>
    public static void Fill(UIGrid grid, MarchTeam team)
    {
        int count = team != null ? team.generalList.Count : 0;
        var rows = UIGridItems.Fill<SquadGeneralItem>(grid, "SquadGeneralItem", count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(team.generalList[i]);
        }
    }
}
