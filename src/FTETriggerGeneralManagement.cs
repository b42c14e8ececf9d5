/*
 * Walks a player who owns at least one general through the general upgrade button. The dialogue
 * path is chosen when the steps are built. Both branches leave the assistant shown, so the single
 * hide step at the end closes either path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGeneralManagement: FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("Trigger_FTE.general_exp.step_1") }));
        var trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("UpgradeGeneralButton");
        // The button state is read once, while LoadFTEGDS builds the list, not when the steps
        // later run. When the button is enabled, the assistant hides so it can be clicked, then
        // reappears for the follow-up line.
        if (trigger.GetComponent<UIButton>().isEnabled)
        {
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("Trigger_FTE.general_exp.step_3") }));
            _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
            _steps.Add(new FTEStepUIClick_Trigger("UpgradeGeneralButton", true));
            _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("Trigger_FTE.general_exp.step_4") }));
        }
        else
        {
            _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("Trigger_FTE.general_exp.step_2") }));
        }
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));    
    }

    public override IEnumerator Exec()
    {
        bool hasGeneral = App.ProxyMgr.GeneralProxy.GetGeneralCount() > 0;
        if (!hasGeneral)
        {
            yield break;
        }
        yield return DoExec();
    }
}
