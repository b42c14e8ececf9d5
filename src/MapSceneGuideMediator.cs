/*
 * Mediator for the world map guide dialog: it registers the close button as a tutorial trigger,
 * turns the view camera off while the dialog is open and back on when it is removed.
 */
using UnityEngine;

public class MapSceneGuideMediator : Mediator<MapSceneGuideView>
{
    public override void OnRegister()
    {
        base.OnRegister();

        FTEMask.AddTrigger("MapGuideSceneViewCloseButton", View.btn_close.gameObject, -1, default(Vector3), default(Vector3));
    }

    public override void OnOpen(object param)
    {
        App.GUIMgr.SetViewCameraActive(false);

        View.Init();

        UIEventListener.Get(View.btn_close.gameObject).onClick = (obj) =>
            {
                View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, null);
            };
    }

    public override void OnRemove()
    {
        base.OnRemove();
        App.GUIMgr.SetViewCameraActive(true);
    }
}
