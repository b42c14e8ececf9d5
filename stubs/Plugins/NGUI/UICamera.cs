// Stand-in for NGUI's UICamera: the statics that describe the current touch, kept as plain values,
// and the generic event handler. The engine host's tap comes through here: the tapped object, unless
// its collider is off, becomes the current touch's object, gets OnPress(true), OnPress(false) and
// OnClick, and the generic handler gets a copy of each. A root holding a UICamera is the interface,
// whose objects the host taps so and not through a scene camera.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject current;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();

    public static Vector3 lastWorldPosition = Vector3.zero;

    // The object that gets a copy of every message sent to the object under a touch.
    public static GameObject genericEventHandler;

    static UICamera()
    {
        EngineHost.TapSender = Notify;
        EngineHost.IsInterface = root => root.GetComponentInChildren<UICamera>(true) != null;
    }

    static void Notify(GameObject go, string funcName, object arg)
    {
        if (!Touchable(go)) return;
        currentTouch.current = go;
        go.SendMessage(funcName, arg, SendMessageOptions.DontRequireReceiver);
        if (genericEventHandler != null && genericEventHandler != go)
        {
            genericEventHandler.SendMessage(funcName, arg, SendMessageOptions.DontRequireReceiver);
        }
    }

    // A touch lands only on an object whose collider is on; a disabled button's is off (a blank
    // button has no collider, so its own state stands for it).
    static bool Touchable(GameObject go)
    {
        Collider c = go.GetComponent<Collider>();
        if (c != null) return c.enabled;
        UIButton button = go.GetComponent<UIButton>();
        return button == null || button.isEnabled;
    }

    // The camera this event system sits on.
    public Camera cachedCamera { get { return GetComponent<Camera>(); } }
}
