/*
 * Guides the player to resource research. It opens the item shop view, waits for and clicks the
 * research channel trigger, and opens the research view. It then waits for and clicks the resource
 * research upgrade trigger. It opens the research view once more with extra arguments and ends
 * with an assistant line. Each click step gets Interrupt as its callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGuide_developTechnologyResources:FTETriggerBaseTask
{
    bool condition_isOpenDecompose = false;

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]{
                GUIViewId.ItemShopView,
                null,
                false,
            });
        }));

        _steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
        {
            var itemComposeTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("eventMenuChannelResearch");
            return itemComposeTrigger != null;
        }));

        _steps.Add(new FTEGuideDialogClick("eventMenuChannelResearch", () => { Interrupt(); }));

        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]{
                GUIViewId.ResearchView,
            });
        }));

        // UpgradeResourceResearchButton is polled only after the research view has been requested.
        // The sequence stays on this step until the mask returns a non-null trigger under that
        // name.
        _steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
        {
            var itemComposeTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("UpgradeResourceResearchButton");
            return itemComposeTrigger != null;
        }));
        _steps.Add(new FTEGuideDialogClick("UpgradeResourceResearchButton", () => { Interrupt(); }));

        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]{
                GUIViewId.ResearchView,
                "null",
                false,
            });
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));

        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("dialog.guide_book.develop_research_technology.desc") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
