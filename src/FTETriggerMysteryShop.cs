/*
 * Guides the player from the general view, opened with the parameter fragment, to the decompose
 * button, and then through an inner sequence that ends with clicks on the event menu's channel
 * item and mystery shop entries. LoadFTEGDS queues the outer steps, and the last of them wraps the
 * Decompose coroutine, which runs its own step list and keeps the inherited _curStep pointing at
 * the step in progress. Exec runs nothing when the player has no generals.
 */
using GDSKit;
using System.Collections;
using System.Collections.Generic;

public class FTETriggerMysteryShop : FTETriggerBaseTask
{
    public FTETriggerMysteryShop() : base()
    {
    }

    /// <summary>
    /// Because this is an iterator, the list below is built and its texts translated only when the
    /// coroutine first advances, not when LoadFTEGDS calls Decompose().
    /// </summary>
    IEnumerator Decompose()
    {
        List<FTEStepBase> steps = new List<FTEStepBase>();
        steps.Add(new ShowFTEArrow("DecomposableUnitGrid", new UnityEngine.Vector3(0, -192, 0), ShowFTEArrow.Direction.ToRight));
        steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_fte.mystery_shop.step_3") }, null));
        steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_fte.mystery_shop.step_4") }, null));
        steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        steps.Add(new FTEStepUIClick_Trigger("GUIDialogTemplateBlurCloseBtn", true));

        steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_fte.mystery_shop.step_5") }, null));
        steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        steps.Add(new FTEStepUIClick_Trigger("eventMenuChannelItem", true));
        steps.Add(new FTEStepUIClick_Trigger("eventMenuMistoryShop", true));
        steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_fte.mystery_shop.step_6") }, null));
        steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        // Sets _curStep before yielding each step's Exec result, in list order.
        foreach (var step in steps)
        {
            _curStep = step;
            yield return _curStep.Exec();
        }
    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_fte.mystery_shop.step_1") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEGuideMainChromeClick("mainChromeBtnGeneral", null, new UnityEngine.Vector3(0, 0, 0), new UnityEngine.Vector3(20, -20, 0)));
        _steps.Add(new FTEStepAction(() =>
        {
            // Only Item1 is set, to fragment; the other two items keep their defaults when the
            // tuple is passed to OpenEventMenu with the general view id.
            Tupple<string, string, string> paramTuple = new Tupple<string, string, string>();
            paramTuple.Item1 = "fragment";
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.GeneralView, paramTuple });
        }));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_fte.mystery_shop.step_2") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
        _steps.Add(new FTEStepUIClick_Trigger("DecomposeButton"));
        // Decompose() only creates the iterator here; its steps run when that iterator is
        // advanced.
        _steps.Add(new FTEStepIEnumeratorAction(this.Decompose()));
    }

    /// <summary>
    /// With a general count of zero or less it ends at once and none of the queued steps run
    /// through it; otherwise it yields the base DoExec.
    /// </summary>
    public override IEnumerator Exec()
    {
        if (App.ProxyMgr.GeneralProxy.GetGeneralCount() <= 0)
        {
            yield break;
        }
        yield return this.DoExec();
    }
}
