/*
 * Turns a drag on its object into a page-switch request. The pointer position is saved when the
 * drag starts and compared with the position when the drag ends, while intermediate drag deltas
 * are forwarded unchanged.
 */
using UnityEngine;

public class MenuDragSwitchItem : MonoBehaviour 
{
    public System.Action<Vector2> OnDragHandler;
    public System.Action SwitchToLeftHandler;
    public System.Action SwitchToRightHandler;
    /// <summary>
    /// Minimum horizontal movement, in screen pixels, needed to switch. MenuDragView adds this
    /// component with AddComponent and never sets this field, so there it is 0 and any horizontal
    /// movement switches.
    /// </summary>
    public int change_page_offset;

    private Vector3 mouse_screen_pos;
    private Vector3 offset_dir;

    private void OnDragStart()
    {
        mouse_screen_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
    }

    private void OnDrag(Vector2 delta)
    {
        if (OnDragHandler != null)
        {
            OnDragHandler(delta);
        }
    }

    private void OnDragEnd()
    {
        offset_dir = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0) - mouse_screen_pos;
        // With an offset of 100, ending 150 pixels left of the start calls SwitchToLeftHandler,
        // while a movement of exactly 100 does nothing.
        if (Mathf.Abs(offset_dir.x) > change_page_offset)
        {
            if (offset_dir.x > 0)
            {
                if (SwitchToRightHandler != null)
                {
                    SwitchToRightHandler();
                }
            }
            else
            {
                if (SwitchToLeftHandler != null)
                {
                    SwitchToLeftHandler();
                }
            }
        }
    }
}
