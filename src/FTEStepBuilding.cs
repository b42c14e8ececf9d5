/*
 * Scripts the tutorial's building sequence as a list of sub-steps run one after another. The
 * player focuses and taps a city slot, the host NPC appears with a line, and a hollow points at
 * the build button until it is tapped. The step then fakes the server's job-complete and
 * building-list responses. OnEvent forwards events to whichever sub-step is running, so sub-steps
 * that wait on events still work inside the composite. FTEStepBuildingFinish separately spotlights
 * whichever free or speed-up button is visible until a local job end or a socket request is seen.
 */
using UnityEngine;
using proto_structs;
using System.Collections.Generic;
using System.Collections;

public class FTEStepBuilding : FTEStepBase
{
    public string buildingName;
    public int buildingLv;
    public int slotId;
    public Dictionary<uint, uint> buildingLevels;
    private FTEStepBase _curStep;
    List<FTEStepBase> _steps = new List<FTEStepBase>();

    /// <summary>
    /// Event log ids step_logId, +1 and +2 are sent at three points, but only when this value is
    /// positive; the default -1 sends none.
    /// </summary>
    public int step_logId = -1;

    public FTEStepBuilding() : base()
    {
    }

    public override IEnumerator Exec()
    {
        // Id of the completed job reported in the faked response; slot 3, for example, gives
        // "fakeJobId_building_3".
        string fakeJobId = "fakeJobId_building_" + slotId;

        _steps.Add(new FTEStepCitySlotFocus(slotId));
        _steps.Add(new FTEStepCitySlotClick(slotId));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() => FTEModule.SendFteEventLog(step_logId, 0, true)));
        }
        
        _steps.Add(new FTEStepWait(0.5f));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host, string.Empty, string.Empty));
		_steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Left, DI18n.T("fte.dialog.event23_1")));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() => FTEModule.SendFteEventLog(step_logId + 1, 0, true)));
        }
        _steps.Add(new FTEStepAction(() =>
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("BuildingDialogBuildButton");
            // The hollow is placed 90 pixels left of the build button's screen position.
            Vector2 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + new Vector3(-90, 0);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos);
        }));
        _steps.Add(new FTEStepUIClick_Trigger("BuildingDialogBuildButton"));
        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().HideHollow();
        }));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() => FTEModule.SendFteEventLog(step_logId + 2, 0, true)));
        }

		_steps.Add(new FTEStepAction(() =>
		{
			// Simulates the server: a job completion with the fake id, then a building list built
			// from buildingLevels. All pending responses are then marked received before the mask
			// is restored and UI checks are cleared.
			RpJobComplete jobInfo = new RpJobComplete();
            jobInfo.completedJobId = fakeJobId;
			App.SocketMgr.FakeDispatch(common.ResponseId.JOB_COMPLETE, jobInfo);
			App.SocketMgr.FakeDispatch(common.ResponseId.BUILDING_LIST, OfflineDataHooker.FakeBuildingListWith(buildingLevels));
			App.SocketMgr.FakeReceivedAllRCs();
			SingleInstanceComponent<FTEMask>.Get().SetMask(true);
			SingleInstanceComponent<FTEMask>.Get().ClearUIResponsbleCheck();
		}));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        foreach(var step in _steps) 
        {
            // _curStep is set before each sub-step runs, so OnEvent reaches the sub-step that is
            // currently waiting.
            _curStep = step;
            yield return _curStep.Exec();    
        }
    }

    public override void OnEvent(EventId eventId, object param)
    {
        if (_curStep != null)
        {
            _curStep.OnEvent(eventId, param);
        }
    }
}

public class FTEStepBuildingFinish : FTEStepBase
{
    bool _eventRecved;

    public FTEStepBuildingFinish() : base()
    {
    }

    public override IEnumerator Exec()
    {
        SingleInstanceComponent<FTEMask>.Get().SetMask(false);
        bool showHellow = false;
        while (!_eventRecved)
        {
            // Triggers are looked up again every frame because the dialogs may open or close. The
            // first active one in list order is focused, with instant-dialog buttons checked
            // before building-dialog ones.
            FTETrigger btnBuildDialogFree = SingleInstanceComponent<FTEMask>.Get().GetTrigger("BuildingDialogFreeButton");
            FTETrigger btnBuildDialogSpeedUp = SingleInstanceComponent<FTEMask>.Get().GetTrigger("BuildingDialogSpeedUpButton");
            FTETrigger btnInstantDialogInstant = SingleInstanceComponent<FTEMask>.Get().GetTrigger("InstantDialogInstantButton");
            FTETrigger btnInstantDialogFree = SingleInstanceComponent<FTEMask>.Get().GetTrigger("InstantDialogFreeButton");

            List<FTETrigger> triggers = new List<FTETrigger>() { btnInstantDialogFree, btnInstantDialogInstant, btnBuildDialogFree, btnBuildDialogSpeedUp};

            foreach (var t in triggers)
            {
                if (t != null && t.gameObject.activeSelf)
                {
                    SingleInstanceComponent<FTEMask>.Get().FocusTrigger(t);
                    // The hollow is placed only once, at the first button found, even if focus
                    // later moves to another button.
                    if(!showHellow)
                    {
                        Vector3 screenPos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(t.transform.position) + new Vector3(-90, 0);
                        SingleInstanceComponent<FTEMask>.Get().SetHollowPos(screenPos);
                        showHellow = true;
                    }
                    break;
                }
            }

            yield return null;
        }
        SingleInstanceComponent<FTEMask>.Get().FocusTrigger(null);
        SingleInstanceComponent<FTEMask>.Get().HideHollow();
    }

    public override void OnEvent(EventId eventId, object param)
    {
        // Either event ends the polling loop, after which focus is cleared and the hollow hidden.
        if (eventId == EventId.FteJobLocalEnd || EventId.SocketRequest == eventId)
        {
            _eventRecved = true;
        }
    }
}
