using UnityEngine;
using proto_structs;

/// <summary>
/// A squad in a battle report's detail: its general, troops sent and troops lost; an alliance
/// boss's squads are named after the boss.
/// </summary>
public class UnitGroupItem : MonoBehaviour
{
    public UILabel lblGeneral;
    public UILabel lblUnit;
    public UILabel lblQuantity;
    public UILabel lblLost;

    [System.NonSerialized]
    public string allianceBossId;

    public void SetData(UnitGroupInfo org, UnitGroupInfo hurt, UnitStatics statics, bool isAttack, bool isMe)
    {
        gameObject.SetActive(org != null);
        if (org == null)
        {
            return;
        }
        string general = string.IsNullOrEmpty(allianceBossId) ? org.hero_name : allianceBossId;
        lblGeneral.text = DI18n.T("general." + general + ".name");
        lblUnit.text = DI18n.T("troop." + org.unit_name + ".name");
        lblQuantity.text = org.unit_qty.ToString();
        lblLost.text = hurt != null ? hurt.unit_qty.ToString() : "0";
    }
}
