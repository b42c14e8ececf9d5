/*
 * Builds the arena guide as a fixed step list. After the base step, the assistant speaks, then the
 * camera focuses on city slot 111 and the player clicks it. The mask is turned back on, and three
 * more speech rounds follow. Between them the guide waits for the player to press the squad button
 * and then the dialog close button. Steps run in the order they are added, so each click sits
 * between the speeches around it.
 */
using UnityEngine;
using System.Collections.Generic;
using GDSKit;

public class FTETriggerArena : FTETriggerBaseTask
{

    public FTETriggerArena() : base()
    {

    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        //角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.arena.step_1") }));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepCitySlotFocus(111));
        _steps.Add(new FTEStepCitySlotClick(111));
            
        // Runs as its own step right after the slot click, so the mask is back on before the next
        // speech and before the squad button click.
        _steps.Add(new FTEStepAction(()=>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));
        
        //角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.arena.step_2") }));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        
        _steps.Add(new FTEStepUIClick_Trigger("buttonSquad", true));
        //角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.arena.step_3") }));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        
        _steps.Add(new FTEStepUIClick_Trigger("DialogTemplateCloseButton", true));
        
        
        //角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.arena.step_4") }));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
