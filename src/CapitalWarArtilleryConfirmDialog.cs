/*
 * Shows a confirm or cancel popup pinned over a point on the map. Each frame, the stored world
 * point is projected through the map camera to screen space and back through the GUI camera, so
 * the dialog follows the target while the map moves. Attack runs the given handler and then closes
 * the dialog; cancel only closes it.
 */
using System;
using UnityEngine;

public class CapitalWarArtilleryConfirmDialog : GUIDialog
{
    private Vector3 mForceTargetWorldPos;

    public UIButton btnAttack;
    public UIButton btnCancel;

    public void Init(Action hdlAttack)
    {
        UIEventListener.Get(btnAttack.gameObject).onClick = (obj) =>
        {
            // The handler runs before the dialog closes.
            hdlAttack();
            CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        };
        UIEventListener.Get(btnCancel.gameObject).onClick = (obj) =>
        {
            CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        };
    }

    public void BeginFouceToTarget(Transform tf)
    {
        BeginFouceToTarget(tf.position);
        BeginFouceToTarget();
    }
    public void BeginFouceToTarget(Vector3 worldPos)
    {
        mForceTargetWorldPos = worldPos;
        BeginFouceToTarget();
    }
    void Update()
    {
        // Repositioning every frame keeps the dialog over the target while the map scrolls or
        // zooms.
        BeginFouceToTarget();
    }

    private void BeginFouceToTarget()
    {
        // Without a current map view, the dialog stays where it is.
        if(MapView.Current == null)
        {
            return;
        }
        Vector2 screenPos = MapView.Current.MapCamera.WorldToScreenPoint(mForceTargetWorldPos);
        this.transform.position = App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(screenPos);
    }
}
