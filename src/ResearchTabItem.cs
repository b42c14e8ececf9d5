using UnityEngine;

/// <summary>
/// A category tab of the research view.
/// </summary>
public class ResearchTabItem : MonoBehaviour
{
    public UILabel lblName;
    public GameObject objSelected;
}
