/// <summary>
/// Takes the player to the city if needed, then focuses and clicks city slot 29. It turns the
/// FTEMask mask on and has the assistant speak a fixed resource collection text at the bottom left,
/// with no hide step.
/// </summary>
public class FTETriggerGuide_desireResourceCollection : FTETriggerBaseTask
{
    public FTETriggerGuide_desireResourceCollection()
    {

    }
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        // Evaluated once while the steps are built, so a later scene change does not add or remove
        // the city load step.
        if (!App.SceneMgr.IsInCityScene)
        {
            this._steps.Add(new FTEStepLoadCity(true, null, null));
        }
        this._steps.Add(new FTEStepCitySlotFocus(29));
        // The callback handed to the click step calls Interrupt on this task.
        this._steps.Add(new FTEStepCitySlotClick(29, () => { this.Interrupt(); }));
        this._steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));
        this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
        {
            DI18n.T("dialog.guide_book.desire_resource_collection.desc"),
        }, null, true));
    }
}
