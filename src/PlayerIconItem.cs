using UnityEngine;

/// <summary>
/// A portrait the player may take, marked while chosen.
/// </summary>
public class PlayerIconItem : MonoBehaviour
{
    public UISprite sprIcon;
    public GameObject objSelected;
}
