/*
 * Guides the player after a battle defeat: return to the city, press the guide book menu, open the
 * stronger guide dialog, then press each given name in turn.
 */
using UnityEngine;

public class FTETriggerBattleDefeat : FTETriggerBaseTask
{
    string[] guide_menu_names;
    public FTETriggerBattleDefeat(params string[] guide_names)
        : base()
    {
        this.guide_menu_names = guide_names;
    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        
        _steps.Add(new FTEStepLoadCity(true));
        _steps.Add(new FTEGuideMainChromeClick("TopLeftMenuGuideBook"));
        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.OpenDialog(GUIDialogId.StrongerGuide);
        }));
        for (int i = 0; i < this.guide_menu_names.Length; i++)
        {
            // With names A, B, C, the steps for A and B are dialog clicks and C is a main chrome
            // click whose callback interrupts the task; an empty list adds no guide clicks.
            if (i == this.guide_menu_names.Length - 1)
            {
                _steps.Add(new FTEGuideMainChromeClick(this.guide_menu_names[i], () =>
                {
                    base.Interrupt();
                }));
            }
            else
            {
                _steps.Add(new FTEGuideDialogClick(this.guide_menu_names[i]));
            }
        }
    }
}
