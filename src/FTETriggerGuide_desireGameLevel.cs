/// <summary>
/// Takes the player to the city when needed, then focuses and clicks city slot 113. It turns the
/// FTEMask mask on and has the assistant speak speak_string at the bottom left. Like the Arena
/// guide, it adds no NPC hide step.
/// </summary>
public class FTETriggerGuide_desireGameLevel : FTETriggerBaseTask
{
    private string speak_string = string.Empty;
    public FTETriggerGuide_desireGameLevel(string str)
    {
        this.speak_string = str;
    }
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        // The scene check happens once, when LoadFTEGDS builds the list, so the load step is
        // either present or absent for the whole run.
        if (!App.SceneMgr.IsInCityScene)
        {
            this._steps.Add(new FTEStepLoadCity(true, null, null));
        }
        this._steps.Add(new FTEStepCitySlotFocus(113));
        // The callback handed to the click step calls Interrupt on this task.
        this._steps.Add(new FTEStepCitySlotClick(113, () => { this.Interrupt(); }));
        this._steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));
        this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        // speak_string goes through DI18n.T here, at build time, not in the constructor.
        this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
        {
            DI18n.T(this.speak_string),
        }, null, true));
    }
}
