/*
 * Holds the icon, name label and description label for one fortress buff entry.
 */
using proto_structs;
using UnityEngine;

public class FortressBuffItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel lblBuffName;
    public UILabel lblBuffDesc;
}
