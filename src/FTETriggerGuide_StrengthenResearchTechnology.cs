/*
 * Guides the player to troop research through two trigger waits. It opens the item shop view,
 * waits for and clicks the research channel trigger, and opens the research view. It then waits
 * for and clicks the troop research upgrade trigger. Finally it opens the research view again with
 * the "troop" argument and ends with an assistant line. Each click step is given Interrupt as its
 * callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGuide_StrengthenResearchTechnology: FTETriggerBaseTask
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

        // Same polling as above, now for UpgradeTroopResearch, which is looked up only after the
        // research view has been requested.
        _steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
        {
            var itemComposeTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("UpgradeTroopResearch");
            return itemComposeTrigger != null;
        }));
        _steps.Add(new FTEGuideDialogClick("UpgradeTroopResearch", () => { Interrupt(); }));

        _steps.Add(new FTEStepAction(() =>
        {
                App.GUIMgr.MainChrome.OpenEventMenu(new object[]{
                GUIViewId.ResearchView,
                "troop",
                false,
            });
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));

        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("dialog.guide_book.stronger_research_technology.desc") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
