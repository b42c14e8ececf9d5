// Stand-in for NGUI's UIEventListener: a component whose delegates are raised by the messages
// UICamera sends to the object under the touch (OnClick, OnPress, OnDragOver, OnDragOut).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public object parameter;

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VoidDelegate onDragOver;
    public VoidDelegate onDragOut;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    void OnDragOver(GameObject dragged) { if (onDragOver != null) onDragOver(gameObject); }

    void OnDragOut(GameObject dragged) { if (onDragOut != null) onDragOut(gameObject); }

    // The listener of the object, added when it has none.
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
