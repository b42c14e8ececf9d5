using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A vertical list that holds objects only for the rows in view: the handlers give the row count
/// and heights, hand out and take back row objects, and fill them. Rows are laid out top down
/// from the list's origin; the view is the clip height of the UIPanel on the list when there is
/// one and the list is set to follow it, or unlimited otherwise. Dragging scrolls it, and the
/// drag handlers hear when a drag reaches or leaves its start or end.
/// </summary>
public class ListView : MonoBehaviour
{
    public Func<int> getItemCountHandler;
    public Func<int, float> getItemHeightHandler;
    public Func<int, GameObject> getItemHandler;
    public Action<GameObject, int> returnItemHandler;
    public Action<GameObject, int> updateItemDataHandler;
    public Action<GameObject, int> afterAddItemHandler;

    public Action dragToEndHandler;
    public Action dragEndFromBottom;
    public Action dragToStartHandler;
    public Action dragAwayFromStartHandler;

    Dictionary<int, GameObject> _visible = new Dictionary<int, GameObject>();
    float _scroll = 0f;
    bool _withPanel = true;
    bool _dragging = false;

    float ViewHeight
    {
        get
        {
            UIPanel panel = GetComponent<UIPanel>();
            if (_withPanel && panel != null && panel.clipping != UIDrawCall.Clipping.None)
            {
                return panel.baseClipRegion.w;
            }
            return float.MaxValue;
        }
    }

    float ItemTop(int index)
    {
        float top = 0f;
        for (int i = 0; i < index; ++i)
        {
            top += getItemHeightHandler(i);
        }
        return top;
    }

    float MaxScroll(int count)
    {
        float view = ViewHeight;
        return view == float.MaxValue ? 0f : Mathf.Max(0f, ItemTop(count) - view);
    }

    public void SetWithPanel(bool withPanel)
    {
        _withPanel = withPanel;
    }

    public void ReloadData()
    {
        if (getItemCountHandler == null)
        {
            return;
        }
        int count = getItemCountHandler();
        _scroll = Mathf.Clamp(_scroll, 0f, MaxScroll(count));
        float view = ViewHeight;
        List<int> shown = new List<int>();
        List<float> tops = new List<float>();
        float top = 0f;
        for (int i = 0; i < count; ++i)
        {
            float height = getItemHeightHandler(i);
            if (top + height > _scroll && top < _scroll + view)
            {
                shown.Add(i);
                tops.Add(top);
            }
            top += height;
        }
        // Rows that left the view go back first, so the rows coming in can reuse them.
        foreach (int index in new List<int>(_visible.Keys))
        {
            if (!shown.Contains(index))
            {
                ReturnItem(index);
            }
        }
        for (int k = 0; k < shown.Count; ++k)
        {
            int i = shown[k];
            GameObject item;
            bool added = !_visible.TryGetValue(i, out item);
            if (added)
            {
                item = getItemHandler(i);
                item.transform.parent = transform;
                item.transform.localScale = Vector3.one;
                _visible[i] = item;
            }
            item.transform.localPosition = new Vector3(0f, _scroll - tops[k], 0f);
            updateItemDataHandler(item, i);
            if (added && afterAddItemHandler != null)
            {
                afterAddItemHandler(item, i);
            }
        }
    }

    void ReturnItem(int index)
    {
        GameObject item = _visible[index];
        _visible.Remove(index);
        returnItemHandler(item, index);
    }

    public void Clear()
    {
        foreach (int index in new List<int>(_visible.Keys))
        {
            ReturnItem(index);
        }
        _scroll = 0f;
    }

    public void ResetPosition()
    {
        _scroll = 0f;
        ReloadData();
    }

    /// <summary>
    /// A positive y moves the rows up, showing later ones.
    /// </summary>
    public void MoveScrollView(Vector3 relative)
    {
        _scroll += relative.y;
        ReloadData();
    }

    public void StopMove()
    {
        _dragging = false;
    }

    /// <summary>
    /// How far the list has to scroll for the row to stand at the top.
    /// </summary>
    public float GetItemToTopMove(int index)
    {
        return ItemTop(index) - _scroll;
    }

    public void ForeachVisible(Action<GameObject> action)
    {
        foreach (GameObject item in _visible.Values)
        {
            action(item);
        }
    }

    void OnDrag(Vector2 delta)
    {
        bool atStart = _scroll <= 0f;
        _dragging = true;
        MoveScrollView(new Vector3(0f, delta.y, 0f));
        if (atStart && _scroll > 0f && dragAwayFromStartHandler != null)
        {
            dragAwayFromStartHandler();
        }
    }

    void OnPress(bool pressed)
    {
        if (pressed || !_dragging)
        {
            return;
        }
        _dragging = false;
        int count = getItemCountHandler();
        if (_scroll >= MaxScroll(count))
        {
            if (dragToEndHandler != null)
            {
                dragToEndHandler();
            }
            if (dragEndFromBottom != null)
            {
                dragEndFromBottom();
            }
        }
        else if (_scroll <= 0f && dragToStartHandler != null)
        {
            dragToStartHandler();
        }
    }
}
