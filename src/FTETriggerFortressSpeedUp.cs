/*
 * Has the assistant explain item speed-ups, then waits until the building dialog's speed-up
 * trigger exists before asking the player to press it.
 */
using UnityEngine;
using System.Collections.Generic;
using GDSKit;
using EventKit;

/// <summary>
/// 要塞改造加速
/// </summary>
public class FTETriggerFortressSpeedUp : FTETriggerBaseTask
{

    public FTETriggerFortressSpeedUp()
        : base()
    {

    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        //角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string>{DI18n.T("trigger_fte.use_item_speedup")}));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        // The check passes once GetTrigger returns a non-null trigger, and the click step after it
        // needs that trigger to be present.
        _steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("BuildingDialogSpeedUpButton");
            return trigger != null;
        }));

        _steps.Add(new FTEStepUIClick_Trigger("BuildingDialogSpeedUpButton", true));
    }
}
