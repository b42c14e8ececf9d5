/*
 * A component holding one public Vector3, ViewSize, with no behaviour of its own.
 */
using UnityEngine;

public class SpriteViewSize : MonoBehaviour
{
    public Vector3 ViewSize;

}
