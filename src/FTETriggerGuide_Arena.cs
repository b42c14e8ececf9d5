/// <summary>
/// Builds a city guide that loads the city if needed, then focuses and clicks city slot 111. It
/// turns the FTEMask mask on and shows the assistant NPC at the bottom left speaking the stored
/// content string.
/// </summary>
public class FTETriggerGuide_Arena : FTETriggerBaseTask
{
    private string content = string.Empty;
	public FTETriggerGuide_Arena(string str)
	{
		this.content = str;
	}
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();
		// The scene is checked only once, while the steps are built, not when they run.
		if (!App.SceneMgr.IsInCityScene)
		{
			this._steps.Add(new FTEStepLoadCity(true, null, null));
		}
        this._steps.Add(new FTEStepCitySlotFocus(111));
		this._steps.Add(new FTEStepCitySlotClick(111, () => { this.Interrupt(); }));
		this._steps.Add(new FTEStepAction(() =>
		{
			SingleInstanceComponent<FTEMask>.Get().SetMask(true);
		}));
		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
		{
			DI18n.T(this.content),
		}, null, true));
	}
}
