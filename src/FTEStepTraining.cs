/*
 * Scripts the tutorial's troop-training sequence as sub-steps run in order. The player taps the
 * camp slot, the step waits for the city info custom button, and the player is guided to tap it
 * and then the infantry train button. The step then fakes the server responses that start and
 * finish a training job. As in the building step, OnEvent passes events to the sub-step currently
 * running.
 */
using common;
using proto_structs;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class FTEStepTraining : FTEStepBase
{
    public int slotId;
    private FTEStepBase _curStep;

    public int step_logId = -1;

    List<FTEStepBase> _steps = new List<FTEStepBase>();

    public FTEStepTraining() : base()
    {
    }

    public override IEnumerator Exec()
    {
        // Shared by the start and completion fakes so that the completed id matches the started
        // job; slot 5, for example, gives "fakeJobId_training_5".
        var jobId = "fakeJobId_training_" + slotId;
		var trainType = TrainJobBehavior.JOB_ID_TRAIN_INFANTRY;
		var duration = 1;

        // The camp's slot is shown and tapped, as the building step does, which opens its city info.
        _steps.Add(new FTEStepCitySlotFocus(slotId));
        _steps.Add(new FTEStepCitySlotClick(slotId));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() => FTEModule.SendFteEventLog(step_logId, 0, true)));
        }
        // The state check reports true once the mask has a trigger named CityInfoViewCustomButton,
        // so the lookup in the next action finds it.
        _steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("CityInfoViewCustomButton");
            return trigger != null;
        }, false));


        _steps.Add(new FTEStepAction(() =>
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("CityInfoViewCustomButton");
            // The arrow is shifted 250 units to the left, and the hollow sits 90 units right and
            // 40 down from the button's screen point.
            trigger.arrow_offset = new Vector3(-250, 0);
            Vector2 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + new Vector3(90, -40);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos);
        }));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() => FTEModule.SendFteEventLog(step_logId+1, 0, true)));
        }
        
        _steps.Add(new FTEStepUIClick_Trigger("CityInfoViewCustomButton", true));

        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().HideHollow();
        }));

        _steps.Add(new FTEStepAction(() => {
            Vector3 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(SingleInstanceComponent<FTEMask>.Get().GetTrigger("TroopTrainingViewTrainButton_infantry_1").transform.position);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos);
        }));

        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() => FTEModule.SendFteEventLog(step_logId + 2, 0, true)));
        }
        
        _steps.Add(new FTEStepUIClick_Trigger("TroopTrainingViewTrainButton_infantry_1", true));
        _steps.Add(new FTEStepAction(() => {
            SingleInstanceComponent<FTEMask>.Get().HideHollow();
        }));

        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() => FTEModule.SendFteEventLog(step_logId + 3, 0, true)));
        }
        
        _steps.Add(new FTEStepAction(() => {
			// Fakes a training job for 6 level-1 infantry that lasts duration, 1 s, so runAt is
			// the current server time plus 1. A city update showing the same 6 in training
			// follows.
			var jobInfo = new RpJobInfo();
			jobInfo.id = jobId;
			var args = new JobVO.TrainingJobArgs();
			args.level = 1;
			args.quantity = 6;
			args.type = trainType;
			jobInfo.args = Newtonsoft.Json.JsonConvert.SerializeObject(args);
			jobInfo.type = 4;
			jobInfo.duration = (uint)duration;
			jobInfo.runAt = App.ProxyMgr.ApplicationProxy.CurrentServerTime + jobInfo.duration;
			App.SocketMgr.FakeDispatch(common.ResponseId.JOB_INFO, jobInfo);
			App.SocketMgr.FakeDispatch(common.ResponseId.CITY, OfflineDataHooker.FakeCityWithTraining(trainType, 6));
            App.SocketMgr.FakeReceivedAllRCs();//手动finish异步的RC response.
        }));

        _steps.Add(new FTEStepAction(() =>
        {
            // The completion fakes a player update charging gold for this job, the job-complete
            // for the same id and the trained troops. All pending responses are then marked
            // received and the mask is restored.
            App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, OfflineDataHooker.FakePlayerWithGoldCost(jobId));

            RpJobComplete jobInfo = new RpJobComplete();
            jobInfo.completedJobId = jobId;
            App.SocketMgr.FakeDispatch(common.ResponseId.JOB_COMPLETE, jobInfo);

            OfflineDataHooker.FakeTroops(FTEStepSavePoint.TRAINSOLDIER);
            App.SocketMgr.FakeReceivedAllRCs();//手动finish异步的RC response.
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
            SingleInstanceComponent<FTEMask>.Get().ClearUIResponsbleCheck();
        }));
        _steps.Add(new FTEStepAction(() => {
            App.GUIMgr.MainChrome.CloseEventMenu();
        }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        foreach (var step in _steps)
        {
            _curStep = step;
            yield return _curStep.Exec();
        }
    }

    /// <summary>
    /// Forwards only to the running sub-step; events that arrive before the first sub-step starts
    /// are dropped because _curStep is still null.
    /// </summary>
    public override void OnEvent(EventId eventId, object param)
    {
        if (_curStep != null)
        {
            _curStep.OnEvent(eventId, param);
        }
    }
}
