/*
 * Guides the player to the nobility feature. After a highlighted click on the player info entry of
 * the main chrome, it opens the player info dialog for the local player's id. It then waits for
 * the nobility button trigger to appear, has it clicked and ends with an assistant line.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGuide_StrengthenGlory:FTETriggerBaseTask
{
    bool condition_isOpenDecompose = false;
    int recvSlotClicked = 0;
    Vector2 slotScreenPos = Vector2.zero;

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEGuideMainChromeClick("mainChromePlayerInfoView", () => { Interrupt(); }, new Vector3(10, -50,0), new Vector3(50,0,0)));

        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, App.ProxyMgr.PlayerProxy.player.id);
        }));

        // The click step on the next line needs this trigger, so the predicate holds the sequence
        // until GetTrigger returns a non-null object.
        _steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
        {
            var itemComposeTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("NobilityClickNobilityButton");
            return itemComposeTrigger != null;
        }));

        _steps.Add(new FTEGuideDialogClick("NobilityClickNobilityButton", () => { Interrupt(); }, new Vector3(50, 0, 0)));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));

        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("dialog.guide_book.stronger_nobility.desc") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
