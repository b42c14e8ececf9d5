/*
 * Scripted first PVE battle. Exec queues a long list of sub-steps and runs them in order, keeping
 * the running one in _curStep for OnEvent forwarding. It loads the map at the PVE tile nearest the
 * city, shows the assistant's dialogs and points hollows at the attack buttons. It also highlights
 * and swaps two squad units, then waits for the battle to start and load. Finally it hands over to
 * FTEStepPVEBattleResult with the stored camp. Progress logs are interleaved when step_logId is
 * positive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FTEStepPve : FTEStepBase
{
    int _myCamp;

    FTEStepBase _curStep;
    private List<FTEStepBase> _steps = new List<FTEStepBase>();
    public bool saveLog = false;
    /// <summary>
    /// A value above zero enables logs at offsets 0 to 9 from step_logId, each sent with saveLog as
    /// its save flag.
    /// </summary>
    public int step_logId = -1;

    public FTEStepPve(int camp)
    {
        _myCamp = camp;
    }

    public override IEnumerator Exec()
    {
        // The delegate is evaluated each time it is invoked, once by the load step and again by
        // the camera move, reading the city coordinate at that moment.
        FTEStepLoadMap.EvtGetCoord pveCoord = () => OfflineDataHooker.NearestPVECoord(App.ProxyMgr.CityProxy.city.Coord());

        // true requests the deposit task before entering the map, and the PVEFTE login log is
        // posted when the switch finishes.
        _steps.Add(new FTEStepLoadMap(pveCoord, true, LoadingLogProxy.LoginLogStep.PVEFTE));

        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId,save : saveLog);
            }));
        }

        _steps.Add(new FTEStepMapCameraMove(pveCoord));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Left, DI18n.T("fte.dialog.event16_0")));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 1, save: saveLog);
            }));
        }
        // Offsets 1 and 2 are sent back to back after the first dialog. For example, step_logId
        // 100 sends 101 and then 102; offsets 4 and 5 are paired in the same way.
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 2, save: saveLog);
            }));
        }

        _steps.Add(new FTEStepAction(() =>
        {
            FTETrigger mapSpaceInfoViewAttackButton = SingleInstanceComponent<FTEMask>.Get().GetTrigger("MapPVESpaceInfoViewAttackButton");
            // arrow_offset is set on the trigger first, then the hollow is placed at its screen
            // position shifted by (75, -40).
            mapSpaceInfoViewAttackButton.arrow_offset = new Vector3(-250, 0);
            Vector2 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(mapSpaceInfoViewAttackButton.transform.position) + new Vector3(75, -40.0f);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
        }));

        _steps.Add(new FTEStepUIClick_Trigger("MapPVESpaceInfoViewAttackButton", true, FTEStepBase_Click.WAIT_TYPE.ON_CLICK));

        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 3, save: saveLog);
            }));
        }
        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().HideHollow();
        }));

        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 4, save: saveLog);
            }));
        }
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 5, save: saveLog);
            }));
        }
        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
            FTEMask temp = SingleInstanceComponent<FTEMask>.Get();
            // "squadUnit" + 3 yields squadUnit3. Both unit names are given to the mask as
            // responsible UI, and the squad list highlight is posted with the pair (2, 3).
            temp.SetResponsbleUIName(new List<string> { "squadUnit" + 3, "squadUnit" + 4 });
            App.EventMgr.Post(EventId.FTEPveSquadHighLightSquadList, new Tupple<int, int>(2, 3));
        }));

        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 6, save: saveLog);
            }));
        }
        {
            _steps.Add(new FTEStepAction(() =>
            {
                // The action returns without posting if the mask or either squad trigger is
                // missing, in which case the exchange event is not sent from here.
                if (SingleInstanceComponent<FTEMask>.Get() == null)
                    return;

                string nodeSquadUnitName0 = "squadUnit" + 3;
                string nodeSquadUnitName1 = "squadUnit" + 4;

                FTETrigger nodeSquadUnit0 = SingleInstanceComponent<FTEMask>.Get().GetTrigger(nodeSquadUnitName0);
                FTETrigger nodeSquadUnit1 = SingleInstanceComponent<FTEMask>.Get().GetTrigger(nodeSquadUnitName1);
                if (nodeSquadUnit0 == null || nodeSquadUnit1 == null)
                    return;
                // The two unit GameObjects are posted in a Tupple as the payload of
                // FTEPveExchangeGeneralEnd, and then the mask is switched on again.
                App.EventMgr.Post(EventId.FTEPveExchangeGeneralEnd, new Tupple<GameObject, GameObject>(nodeSquadUnit0.gameObject, nodeSquadUnit1.gameObject));

                SingleInstanceComponent<FTEMask>.Get().SetMask(true);
            }));
        }
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 7, save: saveLog);
            }));
        }

        _steps.Add(new FTEStepAction(() =>
        {
            FTETrigger mapSpaceInfoViewAttackButton = SingleInstanceComponent<FTEMask>.Get().GetTrigger("PveSpaceInfoDialogAttackButton");
            Vector2 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(mapSpaceInfoViewAttackButton.transform.position) + new Vector3(120.0f, -20.0f);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Left, DI18n.T("fte.dialog.event17")));

        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 8, save: saveLog);
            }));
        }
        _steps.Add(new FTEStepUIClick_Trigger("PveSpaceInfoDialogAttackButton", FTETrigger.TRIGGER_TYPE.BUTTON));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().HideHollow();
        }));

        _steps.Add(new FTEStepWaitEvent(EventId.FTEPveStaticInfoEnter));

        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 9, save: saveLog);
            }));
        }
        // These waits run strictly in order. Only the current step receives forwarded events, so
        // each event must arrive after the previous wait has ended.
        _steps.Add(new FTEStepWaitEvent(EventId.BattleStart));
        _steps.Add(new FTEStepWaitEvent(EventId.SceneLoaded));//战斗从新加载
        _steps.Add(new FTEStepWaitEvent(EventId.BattleInfo));
        _steps.Add(new FTEStepWaitEvent(EventId.StageBegin));

        _steps.Add(new FTEStepPVEBattleResult(_myCamp));
        foreach (var step in _steps)
        {
            _curStep = step;
            yield return _curStep.Exec();
        }
    }

    public override void OnEvent(EventId eventId, object param)
    {
        if (_curStep != null)
            _curStep.OnEvent(eventId, param);

        // This is handled whichever step is current: when the restart dialog shows, the mask and
        // the drag animation are cleared.
        if (eventId == EventId.OnShowRestartDialog)
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(false);
            SingleInstanceComponent<FTEMask>.Get().HideDragAnimation();
        }
    }
}
