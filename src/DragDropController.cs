using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Joins the draggables and drop targets of one kind: while one of its draggables is dragged it
/// shows the cursor that getCustomCursorHandler builds, moves it with the drag, and tells the
/// listeners about the drag and the drop. A locked controller tells only the lock listeners.
/// </summary>
public class DragDropController
{
    public enum DragType
    {
        Generals = 0,
    }

    public delegate void DragHandler(IDraggable sender, Vector2 delta, object param);
    public delegate void DropHandler(IDraggable sender, IDroppable receiver, object param);

    public Func<IDraggable, GameObject> getCustomCursorHandler;

    public event DragHandler onDrag;
    public event DropHandler onDrop;
    public event Action onLockedDrag;

    public bool Locked = false;

    List<IDraggable> _draggables = new List<IDraggable>();
    List<IDroppable> _droppables = new List<IDroppable>();
    GameObject _cursor;

    public void AddDraggable(IDraggable draggable)
    {
        _draggables.Add(draggable);
        draggable.SetDragHandler(OnDrag);
        draggable.SetDropHandler(OnDrop);
    }

    public void AddDropable(IDroppable droppable)
    {
        _droppables.Add(droppable);
    }

    public void Clear()
    {
        foreach (IDraggable draggable in _draggables)
        {
            draggable.SetDragHandler(null);
            draggable.SetDropHandler(null);
        }
        _draggables.Clear();
        _droppables.Clear();
        DestroyCursor();
    }

    void OnDrag(IDraggable sender, Vector2 delta, object param)
    {
        if (Locked)
        {
            if (_cursor == null && onLockedDrag != null)
            {
                onLockedDrag();
            }
            return;
        }
        if (_cursor == null && getCustomCursorHandler != null)
        {
            _cursor = getCustomCursorHandler(sender);
            if (_cursor != null)
            {
                Utils.AddChildAndReset(App.GUIMgr.dragContainer, _cursor);
                _cursor.transform.position = (sender as Component).transform.position;
            }
        }
        if (_cursor != null)
        {
            _cursor.transform.localPosition += new Vector3(delta.x, delta.y, 0);
        }
        if (onDrag != null)
        {
            onDrag(sender, delta, param);
        }
    }

    /// <summary>
    /// receiver is null when the drag ended over nothing this controller knows.
    /// </summary>
    void OnDrop(IDraggable sender, IDroppable receiver, object param)
    {
        DestroyCursor();
        if (Locked)
        {
            return;
        }
        if (receiver != null && !_droppables.Contains(receiver))
        {
            receiver = null;
        }
        if (receiver != null)
        {
            receiver.Dropped(sender, param);
        }
        if (onDrop != null)
        {
            onDrop(sender, receiver, param);
        }
    }

    void DestroyCursor()
    {
        if (_cursor != null)
        {
            NGUITools.Destroy(_cursor);
            _cursor = null;
        }
    }
}
