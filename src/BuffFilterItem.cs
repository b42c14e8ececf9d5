using System;
using UnityEngine;

/// <summary>
/// A filter of the buff store (by kind of buff); a tap reports its index.
/// </summary>
public class BuffFilterItem : MonoBehaviour
{
    public UILabel lblName;
    public GameObject objSelected;

    public void SetData(string text, int index, Action<int> onSelect)
    {
        lblName.text = text;
        objSelected.SetActive(false);
        UIEventListener.Get(gameObject).onClick = go => onSelect(index);
    }

    public void SetStatus(bool selected)
    {
        objSelected.SetActive(selected);
    }
}
