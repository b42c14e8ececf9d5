/*
 * Tags a UI object with the name that tutorial steps use to look it up and to match clicks. It
 * also reports the object's box collider as a screen rectangle.
 */
using UnityEngine;

public class FTETrigger : MonoBehaviour
{
    /// <summary>
    /// What kind of control a trigger marks; a button is tapped.
    /// </summary>
    public enum TRIGGER_TYPE
    {
        BUTTON,
    }

    /// <summary>
    /// Click handlers compare this with ==, which is an exact, case-sensitive match.
    /// </summary>
    public string triggerName;
    public int effectIndex = -1;
    public Vector3 ef_offset = Vector3.zero;
    public Vector3 arrow_offset = Vector3.zero;

    public Rect GetScreenRect()
    {
        var collider = gameObject.GetComponent<BoxCollider>();
        // This needs a BoxCollider on the same object. Example: projected corners at (100,200) and
        // (180,240) give Rect(100,200,80,40).
        var min = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(collider.bounds.min);
        var max = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(collider.bounds.max);
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }
}
