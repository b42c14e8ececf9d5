using UnityEngine;
using proto_structs;

/// <summary>
/// A squad slot of one side of a battle report: the general who led it, its troops sent and lost,
/// or the lock of a slot the side had not opened. A slot with no squad shows empty.
/// </summary>
public class BattleReportUnitTeamItem : MonoBehaviour
{
    public UILabel lblGeneral;
    public UILabel lblUnit;
    public UILabel lblQuantity;
    public UILabel lblLost;
    public GameObject objLock;
    public GameObject objContent;

    [System.NonSerialized]
    public string allianceBossId;

    public void SetLock(bool isAttack)
    {
        objLock.SetActive(true);
        objContent.SetActive(false);
    }

    public void SetData(UnitGroupInfo org, UnitGroupInfo hurt, bool isAttack, bool isMe)
    {
        objLock.SetActive(false);
        objContent.SetActive(org != null);
        if (org == null)
        {
            return;
        }
        // An alliance boss's squads are named after the boss.
        string general = string.IsNullOrEmpty(allianceBossId) ? org.hero_name : allianceBossId;
        lblGeneral.text = DI18n.T("general." + general + ".name");
        lblUnit.text = DI18n.T("troop." + org.unit_name + ".name");
        lblQuantity.text = org.unit_qty.ToString();
        lblLost.text = hurt != null ? hurt.unit_qty.ToString() : "0";
    }
}
