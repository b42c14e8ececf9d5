using UnityEngine;

/// <summary>
/// A rank of the alliance to give a member, marked while chosen.
/// </summary>
public class AllianceTitleChoiceItem : MonoBehaviour
{
    public UISprite sprIcon;
    public UILabel lblName;
    public GameObject objSelected;
}
