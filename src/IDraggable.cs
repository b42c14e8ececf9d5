/*
 * Declares the drag, drop and press callbacks of a draggable item, plus setters for the
 * DragDropController handlers.
 */
using UnityEngine;

public interface IDraggable
{
    void OnDrag(Vector2 delta);
    void OnDrop(GameObject go);
    void OnPress(bool press);
    bool OnDragStarted(Vector2 delta);
    void SetDragHandler(DragDropController.DragHandler onDragHdl);    
    void SetDropHandler(DragDropController.DropHandler onDropHdl);
}
