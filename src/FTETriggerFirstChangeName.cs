/*
 * Has the assistant say one line about changing the name, then opens the rename dialog as the last
 * step, so the guide ends right after the dialog is asked to open.
 */
using UnityEngine;
using System.Collections.Generic;

public class FTETriggerFirstChangeName : FTETriggerBaseTask
{
    public FTETriggerFirstChangeName()
        : base()
    {
    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        //角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string>{DI18n.T("trigger_fte.change_name.step_1")}));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerRename, true, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }));
    }
}
