/*
 * ReloadData works out which flat indices fall inside the scroll view's visible height. It hands
 * cells that left the view back through returnItemHandler, asks getItemHandler for cells newly in
 * view, then places and updates every visible cell. Index, row and column are tied by index = row
 * * colLimit + col, so colLimit must be at least 1. getItemHandler, returnItemHandler and
 * updateItemDataHandler must be set before any data is loaded.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A grid of colLimit columns of cellWidth by cellHeight cells, starting horizontalOffset from
/// the left, that holds objects only for the rows in view, like ListView does for rows. It
/// scrolls through the ScrollView on its object.
/// </summary>
public class GridView : MonoBehaviour
{
    public delegate int GetItemCount();
    public delegate GameObject GetItem(int row, int col);
    public delegate void ReturnItem(GameObject item, int row, int col);
    public delegate void UpdateItemData(GameObject item, int row, int col);
    public delegate void AfterAddItem(GameObject item, int row, int col);

    public GetItemCount getItemCountHandler;
    public GetItem getItemHandler;
    public ReturnItem returnItemHandler;
    public UpdateItemData updateItemDataHandler;
    public AfterAddItem afterAddItemHandler;

    public int colLimit = 1;
    public float cellWidth = 100f;
    public float cellHeight = 100f;
    public float horizontalOffset = 0f;

    /// <summary>
    /// Cells currently in use, keyed by flat index.
    /// </summary>
    Dictionary<int, GameObject> _visible = new Dictionary<int, GameObject>();
    ScrollView _scrollView;

    /// <summary>
    /// Found or added on first use, so a ScrollView exists even if none was set up.
    /// </summary>
    ScrollView Scroll
    {
        get
        {
            if (_scrollView == null)
            {
                _scrollView = GetComponent<ScrollView>();
                if (_scrollView == null)
                {
                    _scrollView = gameObject.AddComponent<ScrollView>();
                }
            }
            return _scrollView;
        }
    }

    /// <summary>
    /// With colLimit 3, row 2 and column 1 give 7.
    /// </summary>
    public int RowColToIndex(int row, int col)
    {
        return row * colLimit + col;
    }

    float ViewHeight
    {
        get
        {
            UIPanel panel = GetComponent<UIPanel>();
            // Without clipping the height is float.MaxValue, so every cell counts as visible.
            if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
            {
                return panel.baseClipRegion.w;
            }
            return float.MaxValue;
        }
    }

    public void ReloadData()
    {
        if (getItemCountHandler == null)
        {
            return;
        }
        int count = getItemCountHandler();
        Vector3 offset = Scroll.Offset;
        float view = ViewHeight;
        List<int> shown = new List<int>();
        for (int i = 0; i < count; ++i)
        {
            float top = (i / colLimit) * cellHeight;
            // A row is kept when it overlaps the window from offset.y to offset.y + view. With
            // cellHeight 100, offset.y 150 and view 300, row 0 (0 to 100) is dropped and row 1
            // (100 to 200) is kept.
            if (top + cellHeight > offset.y && top < offset.y + view)
            {
                shown.Add(i);
            }
        }
        // Cells that left the view go back first, so the cells coming in can reuse them.
        foreach (int index in new List<int>(_visible.Keys))
        {
            if (!shown.Contains(index))
            {
                Return(index);
            }
        }
        foreach (int i in shown)
        {
            int row = i / colLimit;
            int col = i % colLimit;
            GameObject item;
            bool added = !_visible.TryGetValue(i, out item);
            if (added)
            {
                item = getItemHandler(row, col);
                item.transform.parent = transform;
                item.transform.localScale = Vector3.one;
                _visible[i] = item;
            }
            // With offset.y 150 and cellHeight 100, row 2 sits at y -50; x moves right by
            // cellWidth per column, starting from horizontalOffset.
            item.transform.localPosition = new Vector3(horizontalOffset + col * cellWidth + offset.x, offset.y - row * cellHeight, 0f);
            // Every visible cell is updated on each reload; afterAddItemHandler then runs only for
            // cells that were just taken.
            updateItemDataHandler(item, row, col);
            if (added && afterAddItemHandler != null)
            {
                afterAddItemHandler(item, row, col);
            }
        }
    }

    void Return(int index)
    {
        GameObject item = _visible[index];
        _visible.Remove(index);
        returnItemHandler(item, index / colLimit, index % colLimit);
    }

    /// <summary>
    /// Hands every cell back; the scroll position is left untouched.
    /// </summary>
    public void Clear()
    {
        foreach (int index in new List<int>(_visible.Keys))
        {
            Return(index);
        }
    }

    public void ResetPosition()
    {
        Scroll.ResetPosition();
        ReloadData();
    }
}
