/*
 * Builds a guided sequence for the nobility feature: it posts FTENobilityStart as soon as the
 * steps are loaded, then queues an assistant prompt, a click on the player head, a click on the
 * nobility button and two more prompts. The first step turns scene gestures off and the last step
 * turns them back on, so any step inserted here should sit between that pair.
 */
using System.Collections.Generic;
using UnityEngine;


public class FTETriggerNobility : FTETriggerBaseTask
{
    public FTETriggerNobility()
    {

    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();


        // This is posted when the steps are loaded, not as a queued step, so listeners receive it
        // before any step runs.
        App.EventMgr.Post(EventId.FTENobilityStart);
        _steps.Add(new FTEStepAction(delegate
        {
            AppEnv.SceneGestureEnabled = false;
        }));

        //------------点击君主头像-----------
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.player_nobility.step_1") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEStepUIClick_Trigger("NobilityClickPlayerHead"));


        //------------点击君主按钮-----------
        _steps.Add(new FTEStepUIClick_Trigger("NobilityClickNobilityButton"));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.player_nobility.step_2") }));
        _steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.player_nobility.step_3") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepAction(delegate
        {
            AppEnv.SceneGestureEnabled = true;
        }));
    }       
}
