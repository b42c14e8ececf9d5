/*
 * Forwards the NGUI-style OnClick and OnDrag messages of its game object to handler delegates. A
 * handler that is not set makes its event do nothing.
 */
using UnityEngine;

public class DummyBg : MonoBehaviour {

    public delegate void OnClickDel();
    public OnClickDel onClickHandler;

    public delegate void OnDragDel(Vector2 delta);
    public OnDragDel onDragHandler;

    void OnClick() {
        if (onClickHandler != null) {
            onClickHandler();
        }
    }

    void OnDrag(Vector2 delta) {
        if (onDragHandler != null) {
            onDragHandler(delta);
        }
    }
}
