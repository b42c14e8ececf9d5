using UnityEngine;

/// <summary>
/// A layout rectangle of width by height. Its anchorType point sits at position away from the
/// attachmentAnchorType point of its parent anchor (or of the screen when it has none); x runs
/// right and y runs down. Changes mark it dirty and it places itself in LateUpdate, or at once
/// through UpdateToAnchor. With hScalable, its width follows the parent's, less hScalableFactor0
/// on the left and hScalableFactor1 on the right.
/// </summary>
public class GUIAnchor : MonoBehaviour
{
    public enum AnchorType
    {
        LeftTop = 0,
        Top,
        RightTop,
        Left,
        Center,
        Right,
        LeftBottom,
        Bottom,
        RightBottom,
    }

    public AnchorType anchorType = AnchorType.Center;
    public AnchorType attachmentAnchorType = AnchorType.Center;
    public Vector2 position;
    public float width;
    public float height;
    public bool hScalable = false;
    public float hScalableFactor0;
    public float hScalableFactor1;
    private GUIAnchor parentAnchor;

    bool _dirty = true;

    public GUIAnchor ParentAnchor
    {
        get
        {
            if (parentAnchor == null && transform.parent != null)
            {
                return transform.parent.GetComponentInParent<GUIAnchor>();
            }
            return parentAnchor;
        }
        set
        {
            parentAnchor = value;
            SetDirty();
        }
    }

    public Vector2 Position
    {
        get { return position; }
        set
        {
            position = value;
            SetDirty();
        }
    }

    public float Width
    {
        get { return width; }
        set
        {
            width = value;
            SetDirty();
        }
    }

    public float Height
    {
        get { return height; }
        set
        {
            height = value;
            SetDirty();
        }
    }

    public Vector2 Size
    {
        get { return new Vector2(width, height); }
        set
        {
            width = value.x;
            height = value.y;
            SetDirty();
        }
    }

    public void SetDirty()
    {
        _dirty = true;
    }

    void LateUpdate()
    {
        if (_dirty)
        {
            UpdateToAnchor();
        }
    }

    /// <summary>
    /// The offset of a rectangle's point from its centre.
    /// </summary>
    static Vector2 PointOffset(AnchorType type, float w, float h)
    {
        int column = (int)type % 3;
        int row = (int)type / 3;
        return new Vector2((column - 1) * w * 0.5f, (1 - row) * h * 0.5f);
    }

    public void UpdateToAnchor()
    {
        _dirty = false;
        GUIAnchor parent = ParentAnchor;
        Vector2 parentSize;
        if (parent != null)
        {
            parentSize = parent.Size;
        }
        else if (App.GUIMgr != null)
        {
            parentSize = App.GUIMgr.ScreenSize;
        }
        else
        {
            parentSize = new Vector2(Screen.width, Screen.height);
        }
        if (hScalable)
        {
            width = parentSize.x - hScalableFactor0 - hScalableFactor1;
        }
        Vector2 offset = PointOffset(attachmentAnchorType, parentSize.x, parentSize.y)
            + new Vector2(position.x, -position.y)
            - PointOffset(anchorType, width, height);
        if (hScalable)
        {
            offset.x += (hScalableFactor0 - hScalableFactor1) * 0.5f;
        }
        if (parent != null)
        {
            // The parent's centre, from the point its transform stands at.
            Vector2 centre = -PointOffset(parent.anchorType, parent.width, parent.height);
            Vector3 world = parent.transform.position + new Vector3(centre.x + offset.x, centre.y + offset.y, 0f);
            transform.position = new Vector3(world.x, world.y, transform.position.z);
        }
        else
        {
            transform.localPosition = new Vector3(offset.x, offset.y, transform.localPosition.z);
        }
    }

    /// <summary>
    /// Places this anchor now and, when recursive, every anchor under it, parents first.
    /// </summary>
    public void ForceUpdateLayouts(bool recursive = false)
    {
        UpdateToAnchor();
        if (recursive)
        {
            foreach (GUIAnchor child in GetComponentsInChildren<GUIAnchor>(true))
            {
                if (child != this)
                {
                    child.UpdateToAnchor();
                }
            }
        }
    }
}
