// Stand-in for NGUI's UIGrid and UITable: they lay out their children. The grid places the active
// children at cellWidth/cellHeight steps (ordered by name when sorting is Alphabetic, else by
// sibling order); the table stacks them by their widgets' sizes. Both run onReposition.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();

    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public OnReposition onReposition;

    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    // Every child, in layout order.
    public List<Transform> GetChildList()
    {
        Transform t = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; ++i) list.Add(t.GetChild(i));
        // Names compare ordinally here, so "B" sorts before "a"; NGUI's alphabetic sort uses
        // string.Compare, which is culture-aware.
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index < list.Count ? list[index] : null;
    }

    public void AddChild(Transform trans)
    {
        if (trans == null) return;
        trans.parent = transform;
        Reposition();
    }

    void Start() { Reposition(); }

    void Update()
    {
        if (mReposition) Reposition();
    }

    public void Reposition()
    {
        mReposition = false;
        int x = 0, y = 0;
        foreach (Transform t in GetChildList())
        {
            // Inactive children are always left out of the layout, because this stub has no
            // hideInactive switch like NGUI's UIGrid.
            if (!t.gameObject.activeSelf) continue;
            Vector3 pos = t.localPosition;
            pos = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, pos.z)
                : new Vector3(cellWidth * y, -cellHeight * x, pos.z);
            t.localPosition = pos;
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
        if (onReposition != null) onReposition();
    }
}

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();

    public int columns = 0;
    public Vector2 padding = Vector2.zero;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public OnReposition onReposition;

    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    void Start() { Reposition(); }

    void Update()
    {
        if (mReposition) Reposition();
    }

    // Rows run downward, each child as wide and tall as its widgets; the whole block is then moved
    // so that its pivot point sits at the table's origin.
    public void Reposition()
    {
        mReposition = false;
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeSelf) children.Add(t);
        }
        float x = 0f, y = 0f, rowHeight = 0f, right = 0f;
        int col = 0;
        foreach (Transform t in children)
        {
            Vector2 size = WidgetSize(t);
            t.localPosition = new Vector3(x + padding.x, y - padding.y, t.localPosition.z);
            x += size.x + padding.x * 2f;
            if (x > right) right = x;
            if (size.y + padding.y * 2f > rowHeight) rowHeight = size.y + padding.y * 2f;
            if (columns > 0 && ++col >= columns)
            {
                col = 0;
                x = 0f;
                y -= rowHeight;
                rowHeight = 0f;
            }
        }
        float bottom = y - rowHeight;
        int p = (int)pivot;
        float px = right * ((p % 3) * 0.5f);
        float py = bottom * ((p / 3) * 0.5f);
        if (px != 0f || py != 0f)
            foreach (Transform t in children)
                t.localPosition = new Vector3(t.localPosition.x - px, t.localPosition.y - py, t.localPosition.z);
        if (onReposition != null) onReposition();
    }

    /// <summary>
    /// A child's size is the largest width and the largest height among its widgets, with their
    /// positions and pivots ignored; NGUI's UITable measures each child's relative widget bounds.
    /// </summary>
    static Vector2 WidgetSize(Transform t)
    {
        Vector2 size = Vector2.zero;
        foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>())
        {
            if (w.width > size.x) size.x = w.width;
            if (w.height > size.y) size.y = w.height;
        }
        return size;
    }
}
