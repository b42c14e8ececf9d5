/*
 * Shows the linked Tooltip with msg while this object is held pressed and hides it again on
 * release.
 */
using UnityEngine;

public class TooltipBtn : MonoBehaviour {
    public Tooltip tooltip;

    public string msg;

    void Start() {
        UIEventListener.Get(gameObject).onPress = OnPressBtn;
    }

    void OnPressBtn(GameObject go, bool isPressed) {
        if (isPressed) {
            tooltip.ShowTooltip(msg);
        }
        else
        {
            tooltip.HideTooltip();
        }
    }
}
