/*
 * Leads the player to city slot 104 for secondary buildings, loading the city first when the scene
 * is not the city. It then turns the mask on and shows the assistant with the guide book
 * description; no hide step follows.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerGuide_developSecondary : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        if (!App.SceneMgr.IsInCityScene)
        {
            _steps.Add(new FTEStepLoadCity(true));
        }

        _steps.Add(new FTEStepCitySlotFocus(104));
        _steps.Add(new FTEStepCitySlotClick(104, () => { Interrupt(); }));

        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Middle, new List<string> { DI18n.T("dialog.guide_book.develop_build_secondary.desc") }));
    }
}
