/*
 * Connects the transport list dialog to the GUI. On open it sets the speed-up and jump callbacks,
 * then calls Init and SetData. On removal it disposes the view, which stops its update coroutine.
 * Speed-up opens the instant-finish dialog with the job ID and a reload callback. Jump closes all
 * dialogs and focuses the march on the map, entering the map scene first when needed.
 */
using UnityEngine;

public class TransportListMediator : Mediator<TransportListDialog>
{

    //------------------------------------------------------------------------------
    // override
    //------------------------------------------------------------------------------

    /// <see cref="Mediator{TView}.OnRegister()"/>
    public override void OnRegister()
    {
        base.OnRegister();
    }

    /// <see cref="Mediator{TView}.OnOpen()"/>
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.CallbackSpeedUp = OnSpeedUp;
        View.CallbackJump = OnJump;

		View.Init();
        View.SetData();

    }

    /// <see cref="Mediator{TView}.OnRemove()"/>
    public override void OnRemove()
    {
        base.OnRemove();
        View.CallbackSpeedUp = null;
        View.Dispose();
    }

    void OnSpeedUp(JobVO jobVO)
    {
        Tupple<string, System.Action> tuple = new Tupple<string, System.Action>(
            jobVO.JobID, delegate() { View.SetData(); });

        App.GUIMgr.OpenDialog(GUIDialogId.InstantFinish, tuple, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }

    /// <summary>
    /// marchID is the job ID passed up by the dialog's jump click.
    /// </summary>
    void OnJump(string marchID)
    {
		App.GUIMgr.CloseAllDialogs(delegate() 
			{
		        // Outside the map, the focus request travels in the scene's enter argument. Inside
		        // the map, MapView focuses the march directly.
		        if( !App.SceneMgr.IsInMapScene )
		        {
                    GameUtils.SwitchToMapScene(new SceneMap.EnterArg() { action = SceneMap.EnterArg.Action.FocusOnMarch, marchId = marchID });
			    }
			    else 
			    {
				    MapView.Current.SetFocusMarch(marchID, true);
			    }
			}
		);
    }
}
