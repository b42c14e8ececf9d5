using UnityEngine;

/// <summary>
/// A tab of the buff dialog (the store of buff items, or the buffs in force).
/// </summary>
public class BuffCatalogItem : MonoBehaviour
{
    public int index;
    public UILabel lblName;
    public GameObject objSelected;

    public void SetStatus(bool selected)
    {
        objSelected.SetActive(selected);
    }
}
