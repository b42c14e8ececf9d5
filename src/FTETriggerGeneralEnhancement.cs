/*
 * Guides a player who owns at least one general through general enhancement. The assistant
 * introduces the feature, the general view is opened through the event menu, and the player is led
 * to the enhance tab and then the enhance button. The button's click callback records a press in
 * generalEnhanceBtnClicked. A last iterator step reads that flag to decide whether one more
 * assistant line is spoken.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGeneralEnhancement : FTETriggerBaseTask
{
    /// <summary>
    /// Set only by the enhance-button click callback and read later by ReactToClick. It starts
    /// false, so the closing line is skipped when no click was reported.
    /// </summary>
    bool generalEnhanceBtnClicked = false;

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("trigger_fte.general_enhance.step_1") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]
            {
                GUIViewId.GeneralView,
                null,
            });          
        }));

        _steps.Add(new FTEStepWait(1f));
        _steps.Add(new FTEStepUIClick_Trigger("GeneralManageViewTglEnhance", true));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("trigger_fte.general_enhance.step_2") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepUIClick_Trigger("GeneralEnhanceButton", false, (x) => 
        {
            if (x)
            {
                generalEnhanceBtnClicked = true;
            }
        }));

        // ReactToClick is an iterator, so calling it here only creates the enumerator. Its body,
        // including the flag check, runs when the enumerator is first advanced, after the click
        // step.
        _steps.Add(new FTEStepIEnumeratorAction(ReactToClick()));
    }

    public override IEnumerator Exec()
    {
        // With zero generals the coroutine ends at once and no step runs.
        bool hasGeneral = App.ProxyMgr.GeneralProxy.GetGeneralCount() > 0;
        if (!hasGeneral)
        {
            yield break;
        }
        yield return DoExec();
    }

    IEnumerator ReactToClick()
    {
        List<FTEStepBase> steps = new List<FTEStepBase>();

        if (generalEnhanceBtnClicked)
        {
            steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
            steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("trigger_fte.general_enhance.step_3") }));
            steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        }

        foreach (FTEStepBase step in steps)
        {
            // Each nested step is stored in the shared _curStep field before it is awaited, so
            // that field names the dialogue step running inside this action.
            _curStep = step;
            yield return _curStep.Exec();
        }

        yield break;
    }
}
