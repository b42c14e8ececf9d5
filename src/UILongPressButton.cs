using System;
using UnityEngine;

/// <summary>
/// A button that tells when it is held down and let go (NGUI's OnPress message), for the buttons
/// that repeat while held.
/// </summary>
public class UILongPressButton : MonoBehaviour
{
    public Action<bool> OnLongPress;

    void OnPress(bool isPressed)
    {
        if (OnLongPress != null)
        {
            OnLongPress(isPressed);
        }
    }
}
