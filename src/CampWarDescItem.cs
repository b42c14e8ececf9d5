using UnityEngine;

/// <summary>
/// A line of the camp war's scoring rules.
/// </summary>
public class CampWarDescItem : MonoBehaviour
{
    public UILabel lbTip;
}
