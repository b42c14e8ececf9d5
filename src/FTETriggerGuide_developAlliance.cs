/*
 * Guides the player to the alliance feature. It opens the item shop view, waits for the alliance
 * channel trigger and has it clicked with a (50,0,0) offset. It then opens the alliance view on
 * its info menu and ends with an assistant line.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGuide_developAlliance : FTETriggerBaseTask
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
            var itemComposeTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("eventMenuChannelAlliance");
            return itemComposeTrigger != null;
        }));

        _steps.Add(new FTEGuideDialogClick("eventMenuChannelAlliance", () => { Interrupt(); }, new Vector3(50,0,0)));

        _steps.Add(new FTEStepAction(() =>
        {
            // The fourth argument, AllianceFuncMenuId.Info, picks the menu the alliance view opens
            // on; it follows null and false.
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]{
                GUIViewId.AllianceView,
                null,
                false,
                AllianceFuncMenuId.Info
            });
        }));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));

        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("dialog.guide_book.develop_alliance.desc") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }

}
