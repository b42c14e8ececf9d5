/// <summary>
/// Takes the player to the city if needed, then focuses and clicks city slot 110. It turns the
/// FTEMask mask on and has the assistant speak a fixed tap-resource text at the bottom left, with
/// no hide step.
/// </summary>
public class FTETriggerGuide_desireResourceTap : FTETriggerBaseTask
{
	public FTETriggerGuide_desireResourceTap()
    {

    }
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        if (!App.SceneMgr.IsInCityScene)
        {
            this._steps.Add(new FTEStepLoadCity(true, null, null));
        }
        // Apart from the slot number and the text key, this sequence matches the resource
        // collection guide.
        this._steps.Add(new FTEStepCitySlotFocus(110));
        this._steps.Add(new FTEStepCitySlotClick(110, () => { this.Interrupt(); }));
        this._steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));
        this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> 
        { 
            DI18n.T("dialog.guide_book.desire_resource_tap_resource.desc"),
        }, null, true));
    }
}
