/*
 * Tears the application down and rebuilds it, then hands control back to the startup state.
 * OnEnter marks the restart for logging and runs CleanUp, DoPrepare and InitGui as one synchronous
 * chain. GUI initialisation runs as a task. Its GuiMgrInitFinish event moves the manager to
 * StartUp, which sees Restart as its predecessor and goes straight to SDK login.
 */
using UnityEngine;
using proto_structs;

public class GStatusRestart : GStatus
{
    private enum RestartStatusId
    {
        CleanUp,
        DoPrepare,
        InitGui,
    }

    object mParam;
    private RestartStatusId mStatusId;

    public override GStatusId StatusId
    {
        get { return GStatusId.Restart; }
    }

    public override void OnInit()
    {
        InitListener();
    }

    private void InitListener()
    {
        AddListener(EventId.GuiMgrInitFinish, OnGuiMgrInitFinish);
    }

    public override void OnEnter(GStatusId lastStatusId, object param = null)
    {
        mParam = param;
        LoadingLogProxy.IsRestart = true;
        EnterStatus(RestartStatusId.CleanUp);
    }

    void EnterStatus(RestartStatusId statusId, object param = null)
    {
        mStatusId = statusId;
        switch (mStatusId)
        {
            case RestartStatusId.CleanUp:
                App.DoCleanUp();

                // Re-registered after App.DoCleanUp, so GuiMgrInitFinish is subscribed when the
                // GUI task finishes.
                ClearListener();
                InitListener();
                Application.LoadLevel(SceneId.scn_loading.ToString());

                EnterStatus(RestartStatusId.DoPrepare);
                break;

            case RestartStatusId.DoPrepare:
                App.DoPrepare();

                EnterStatus(RestartStatusId.InitGui);
                break;

            case RestartStatusId.InitGui:
                InitGUITask restartTask = new InitGUITask();
                // This step does not advance by itself. OnGuiMgrInitFinish ends the restart.
                App.TaskMgr.Exec(restartTask.InitGUIMgr());

                break;
            default:
                break;
        }
    }

    void OnGuiMgrInitFinish(object param)
    {
        mStatusMgr.EnterStatus(GStatusId.StartUp);
    }
}
