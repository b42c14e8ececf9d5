/*
 * Guides the player to troop training. It opens the item shop view, waits for and clicks the
 * training channel trigger, opens the troop training view for the infantry camp and ends with an
 * assistant line.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGuide_StrengthenTroopTranning:FTETriggerBaseTask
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

        // Holds the sequence until the mask reports a trigger named eventMenuChannelTranning, the
        // name the next click step uses.
        _steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
        {
            var itemComposeTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("eventMenuChannelTranning");
            return itemComposeTrigger != null;
        }));

        _steps.Add(new FTEGuideDialogClick("eventMenuChannelTranning", () => { Interrupt(); }));

        _steps.Add(new FTEStepAction(() =>
        {
            BuildingInfoDisplayVO vo = new BuildingInfoDisplayVO();
            // The view receives the building by its lowercased enum name: InfantryCamp becomes
            // "infantrycamp".
            vo.name = BuildingType.InfantryCamp.ToString().ToLower();
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]{
                GUIViewId.TroopTrainingView,
                vo,
                false,
            });
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));

        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("dialog.guide_book.stronger_train_troops.desc") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
