// Stand-in for NGUI's UIPanel (and the clipping values of UIDrawCall): depth, alpha, sorting order
// and the clip region kept as plain values; nothing is drawn.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth = 0;
    [SerializeField] int mSortingOrder = 0;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public int sortingOrder { get { return mSortingOrder; } set { mSortingOrder = value; } }

    public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }

    // Centre x, y and size z, w of the clip region.
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

    // The clipped width, or the screen's when the panel does not clip.
    public float width { get { return mClipping != UIDrawCall.Clipping.None ? mClipRange.z : Screen.width; } }

    public void SetRect(float x, float y, float width, float height)
    {
        mClipRange = new Vector4(x, y, width, height);
    }

    public void RebuildAllDrawCalls() { }

    public void SetDirty() { }

    public void Refresh() { }
}
