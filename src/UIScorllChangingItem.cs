using System;
using UnityEngine;

/// <summary>
/// An item of a scroll view that reports every frame how far it stands from the middle of the
/// view, along the direction the view moves: updateHandler gets the item's transform and a factor
/// from 0 (in the middle) to 1 (half the view's size away, or further).
/// </summary>
public class UIScorllChangingItem : MonoBehaviour
{
    public Action<Transform, float> updateHandler;

    private UIScrollView mScrollView;

    void Update()
    {
        if (updateHandler == null)
        {
            return;
        }
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (mScrollView == null || mScrollView.panel == null)
            {
                return;
            }
        }
        UIPanel panel = mScrollView.panel;
        Vector4 clip = panel.baseClipRegion;
        Vector2 offset = panel.clipOffset;
        Vector3 pos = mScrollView.transform.InverseTransformPoint(transform.position);
        bool vertical = mScrollView.movement == UIScrollView.Movement.Vertical;
        float distance = vertical ? pos.y - (clip.y + offset.y) : pos.x - (clip.x + offset.x);
        float half = (vertical ? clip.w : clip.z) * 0.5f;
        updateHandler(transform, half > 0f ? Mathf.Clamp01(Mathf.Abs(distance) / half) : 0f);
    }
}
