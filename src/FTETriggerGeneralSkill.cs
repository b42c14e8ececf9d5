/*
 * Introduces general skills to a player who owns at least one general. The assistant speaks, the
 * player is led to the skill upgrade button, and a closing line follows. Exec skips everything
 * when the general count is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGeneralSkill : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        // The three lines are handed, in this order, to one speak step between a single show and
        // hide.
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> {
                DI18n.T("Trigger_FTE.general_skill.step_1"),
                DI18n.T("Trigger_FTE.general_skill.step_2"),
                DI18n.T("Trigger_FTE.general_skill.step_3")
            }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepUIClick_Trigger("UpgradeSkillButton", false));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("Trigger_FTE.general_skill.step_4") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }

    public override IEnumerator Exec()
    {
        bool canLearnSkill = App.ProxyMgr.GeneralProxy.GetGeneralCount() > 0;
        if (!canLearnSkill)
        {
            yield break;
        }
        yield return DoExec();
    }
}
