using UnityEngine;

/// <summary>
/// An entry of the alliance menu: its name, the unread count and the special notice dot.
/// </summary>
public class AllianceFuncMenuItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblCount;
    public GameObject objCount;
    public GameObject objSpecial;
    public GameObject objSelected;

    [System.NonSerialized]
    public AllianceFuncMenuId menuId;

    public void SetData(AllianceFuncMenuId id, long count, int special)
    {
        menuId = id;
        lblName.text = DI18n.T("alliance.menu." + id.ToString().ToLower());
        SetCount(count, special);
    }

    public void SetCount(long count, int special)
    {
        objCount.SetActive(count > 0);
        lblCount.text = count.ToString();
        objSpecial.SetActive(special > 0);
    }
}
