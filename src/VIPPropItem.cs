using UnityEngine;

/// <summary>
/// A privilege of a VIP level: its name and value, new ones marked.
/// </summary>
public class VIPPropItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblValue;
    public GameObject objNew;

    public void SetData(VIPProxy.VIPPropertyVO prop)
    {
        lblName.text = DI18n.T("vip." + prop.keyName);
        switch (prop.propType)
        {
            case VIPProxy.VIPPropType.Percentage: lblValue.text = (prop.percentVal * 100f).ToString("0.##") + "%"; break;
            case VIPProxy.VIPPropType.Unlock: lblValue.text = string.Empty; break;
            default: lblValue.text = prop.intVal.ToString(); break;
        }
        objNew.SetActive(prop.isNewProperty);
    }
}
