/*
 * Forwards a mask click to hdlMaskClicked when a handler is set.
 */
using System;
using UnityEngine;

public class GUIDialogMask : MonoBehaviour {

    public Action hdlMaskClicked;

    public void OnMaskClick()
    {
        if (hdlMaskClicked != null)
            hdlMaskClicked();
    }
}
