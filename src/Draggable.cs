using UnityEngine;

/// <summary>
/// An object that can be dragged onto another and take drops, through the NGUI press, drag and
/// drop messages. The handlers come from the DragDropController it was added to.
/// </summary>
public class Draggable : MonoBehaviour, IDraggable, IDroppable
{
    DragDropController.DragHandler _onDrag;
    DragDropController.DropHandler _onDrop;
    bool _dragging = false;
    bool _dropped = false;

    public bool IsDragging
    {
        get { return _dragging; }
    }

    public void SetDragHandler(DragDropController.DragHandler onDragHdl)
    {
        _onDrag = onDragHdl;
    }

    public void SetDropHandler(DragDropController.DropHandler onDropHdl)
    {
        _onDrop = onDropHdl;
    }

    public virtual bool OnDragStarted(Vector2 delta)
    {
        return true;
    }

    public void OnPress(bool press)
    {
        if (press)
        {
            _dragging = false;
            _dropped = false;
            return;
        }
        // Released over nothing that took the drop.
        if (_dragging && !_dropped && _onDrop != null)
        {
            _onDrop(this, null, null);
        }
        _dragging = false;
    }

    public void OnDrag(Vector2 delta)
    {
        if (!_dragging)
        {
            _dragging = OnDragStarted(delta);
        }
        if (_dragging && _onDrag != null)
        {
            _onDrag(this, delta, null);
        }
    }

    /// <summary>
    /// NGUI sends this to the object under the release, with the dragged object.
    /// </summary>
    public void OnDrop(GameObject go)
    {
        Draggable sender = go == null ? null : go.GetComponent<Draggable>();
        if (sender == null || sender == this || !sender._dragging)
        {
            return;
        }
        sender._dropped = true;
        if (sender._onDrop != null)
        {
            sender._onDrop(sender, this, null);
        }
    }

    public virtual void Dropped(IDraggable go, object param)
    {
    }
}
