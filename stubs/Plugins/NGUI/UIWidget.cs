// Stand-in for NGUI's UIWidget: size, depth, pivot, colour and alpha kept as plain values.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    // Set when the geometry needs rebuilding; nothing is drawn, so nothing rebuilds it.
    protected bool mChanged = true;

    public virtual Color color { get { return mColor; } set { mColor = value; } }

    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

    public virtual Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    public virtual int width { get { return mWidth; } set { mWidth = value < 2 ? 2 : value; } }

    public virtual int height { get { return mHeight; } set { mHeight = value < 2 ? 2 : value; } }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    // Where the pivot sits in the widget, as fractions of its size from the bottom-left corner.
    Vector2 pivotOffset
    {
        get
        {
            int p = (int)mPivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    // World position of the widget's centre.
    public Vector3 worldCenter
    {
        get
        {
            Vector2 po = pivotOffset;
            return transform.TransformPoint(new Vector3((0.5f - po.x) * mWidth, (0.5f - po.y) * mHeight, 0f));
        }
    }

    public void SetDirty() { }

    public virtual void MarkAsChanged() { mChanged = true; }

    // Called by a panel before it rebuilds the geometry; no panel draws, so it is not called.
    protected virtual void OnUpdate() { }

    public virtual void MakePixelPerfect() { }
}
