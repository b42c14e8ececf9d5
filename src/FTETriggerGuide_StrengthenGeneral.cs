/*
 * Guides the player to general strengthening. It opens the item shop view through the event menu,
 * waits until the general channel trigger is registered with the mask, and has it clicked. It then
 * opens the general view and ends with an assistant line. Interrupt is handed to the click step as
 * its callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGuide_StrengthenGeneral : FTETriggerBaseTask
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

        // The predicate ignores param and polls whether the mask has a trigger named
        // eventMenuChannelGeneral. The click step that follows targets that same name.
        _steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
        {
            var itemComposeTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("eventMenuChannelGeneral");
            return itemComposeTrigger != null;
        }));

        _steps.Add(new FTEGuideDialogClick("eventMenuChannelGeneral",()=> { Interrupt(); }));

        _steps.Add(new FTEStepAction(() =>
        {
            // Only Item1 is set to "general_level"; Item2 and Item3 keep their defaults.
            Tupple<string, string, string> data = new Tupple<string, string, string>();
            data.Item1 = "general_level";
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]{
                GUIViewId.GeneralView,
                data 
            });
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("dialog.guide_book.stronger_strengthen_general.desc") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
