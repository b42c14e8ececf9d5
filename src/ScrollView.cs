using UnityEngine;
using System;

/// <summary>
/// Scrolls the objects under it: MoveRelative shifts them all and keeps the total shift, so
/// ResetPosition can put them back where they started.
/// </summary>
public class ScrollView : MonoBehaviour
{
    Vector3 _offset = Vector3.zero;

    public Action onMoved;

    public Vector3 Offset
    {
        get { return _offset; }
    }

    public void MoveRelative(Vector3 relative)
    {
        _offset += relative;
        foreach (Transform child in transform)
        {
            child.localPosition += relative;
        }
        if (onMoved != null)
        {
            onMoved();
        }
    }

    public void ResetPosition()
    {
        MoveRelative(-_offset);
    }
}
