/*
 * Turns the component's input callbacks into drag, drop and click events for listeners. Drag
 * deltas are wrapped in Vec2EventArgs, while drop and click pass null arguments.
 */
using System;
using UnityEngine;

public class DraggableRegion : MonoBehaviour
{
    public const float MIN_DRAG_DELTA = 0.2f;
    
    public event EventHandler onDragHandler;
    public event EventHandler onDropHandler;
    public event EventHandler onClickHandler;
	
	private void OnDrag(Vector2 delta)
	{
        // Only the horizontal component is tested, so a delta of (0.1, 5) raises nothing while
        // (0.3, 0) raises a drag.
        if (onDragHandler != null && Math.Abs(delta.x) > MIN_DRAG_DELTA)
        {
            onDragHandler(this, new Vec2EventArgs(delta));            
        }
	}
	
	private void OnDrop(GameObject go)
	{
        if (onDropHandler != null)
        {
            onDropHandler(this, null);
        }
	}
    
    private void OnPress(bool press)
    {
        // Releasing a press also raises the drop event, in addition to OnDrop.
        if (!press && onDropHandler != null)
        {
            onDropHandler(this, null);
        }
    }

    private void OnClick()
    {
        if (onClickHandler != null)
        {
            onClickHandler(this, null);
        }
    }
	
	public class Vec2EventArgs : EventArgs
	{
        public Vector2 val;
		public Vec2EventArgs(Vector2 v2Val)
		{
            this.val = v2Val;
		}
	}
}
