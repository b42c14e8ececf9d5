/*
 * Leads the player to city slot 112 for equipment strengthening, loading the city first when the
 * current scene is not the city. It then turns the mask on and has the assistant give the guide
 * book description.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGuide_StrengthenEquipment : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        if (!App.SceneMgr.IsInCityScene)
        {
            _steps.Add(new FTEStepLoadCity(true));
        }
        _steps.Add(new FTEStepCitySlotFocus(112));
        _steps.Add(new FTEStepCitySlotClick(112, () => { Interrupt(); }));

        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("dialog.guide_book.stronger_strengthen_equipment.desc") }));
    }
}
