// Stand-in for NGUI's UICamera: the statics that describe the current touch, kept as plain values.
// The engine host delivers the taps itself (it sends OnClick to the tapped object).
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject current;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();

    public static Vector3 lastWorldPosition = Vector3.zero;

    // The camera this event system sits on.
    public Camera cachedCamera { get { return GetComponent<Camera>(); } }
}
