/*
 * A polygon mask whose outline follows the fill amount. The outline is rebuilt in OnUpdate
 * whenever the sprite is marked changed.
 */
using System.Collections.Generic;
using UnityEngine;

public class TroopHpMaskSprite : PolygonSprite
{
    // 转弯的位置
    private float consistentPercent = 0.9f;
    private List<Vector2> mEdges = new List<Vector2>();
    public float ConsistentPercent
    {
        get { return consistentPercent; }
        // Changing the bend point marks the sprite changed, so the next OnUpdate rebuilds the
        // outline.
        set { consistentPercent = value; MarkAsChanged(); }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (mChanged)
        {
            ReCalculateEdges();
            ClearAndAddPolygon(mEdges);
        }
    }

    protected void ReCalculateEdges()
    {
        mEdges.Clear();
        // Up to consistentPercent the fill is a rectangle reaching down to y = 1-fill. Past it,
        // the bottom corners taper toward x = 0.5. With 0.9 and fill 0.95, decreasePercent is 0.5,
        // so the bottom edge runs from x 0.25 to 0.75 at y 0.05.
        if (mFillAmount > consistentPercent)
        {
            float remianPercent = 1 - consistentPercent;
            // 递减的部分
            float decreasePercent = (mFillAmount - consistentPercent) / remianPercent;
            mEdges.Add(new Vector2(0, 1));
            mEdges.Add(new Vector2(1, 1));
            mEdges.Add(new Vector2(1, remianPercent));
            mEdges.Add(new Vector2(Mathf.Lerp(1, 0.5f, decreasePercent), 1 - mFillAmount));
            mEdges.Add(new Vector2(Mathf.Lerp(0, 0.5f, decreasePercent), 1 - mFillAmount));
            mEdges.Add(new Vector2(0, remianPercent));
        }
        else
        {
            mEdges.Add(new Vector2(0, 1));
            mEdges.Add(new Vector2(1, 1));
            mEdges.Add(new Vector2(1, 1 - mFillAmount));
            mEdges.Add(new Vector2(0, 1 - mFillAmount));
        }
    }
}
