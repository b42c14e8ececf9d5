// Stand-in for NGUI's UICamera: the statics that describe the current touch, kept as plain values,
// and the generic event handler. The engine host's tap comes through here: the tapped object
// becomes the current touch's object, gets OnClick, and the generic handler gets a copy.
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
    }

    static void Notify(GameObject go, string funcName)
    {
        currentTouch.current = go;
        go.SendMessage(funcName, null, SendMessageOptions.DontRequireReceiver);
        if (genericEventHandler != null && genericEventHandler != go)
        {
            genericEventHandler.SendMessage(funcName, null, SendMessageOptions.DontRequireReceiver);
        }
    }

    // The camera this event system sits on.
    public Camera cachedCamera { get { return GetComponent<Camera>(); } }
}
