/// <summary>
/// Builds the border fortress guide: it reaches the city if needed and clicks city slot 103. It
/// then waits until FTEMask can find a BorderFortress trigger and clicks that element on the main
/// chrome. Finally it opens the CampWar dialog and has the assistant NPC speak the stored content
/// before hiding it.
/// </summary>
public class FTETriggerGuide_BorderFortress : FTETriggerBaseTask
{
    private string content = string.Empty;
    public FTETriggerGuide_BorderFortress(string str)
	{
		this.content = str;
	}
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();
		if (!App.SceneMgr.IsInCityScene)
		{
			this._steps.Add(new FTEStepLoadCity(true, null, null));
		}
		this._steps.Add(new FTEStepCitySlotFocus(103));
		this._steps.Add(new FTEStepCitySlotClick(103, () => { this.Interrupt(); }));
		this._steps.Add(new FTEStepAction(() =>
		{
			SingleInstanceComponent<FTEMask>.Get().SetMask(true);
		}));
		// The predicate ignores its ref parameter and returns whether GetTrigger finds
		// BorderFortress, the same name the following main chrome click step targets.
		this._steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
		{
			FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("BorderFortress");
			return(trigger != null);
		}));
		this._steps.Add(new FTEGuideMainChromeClick("BorderFortress", () => { this.Interrupt(); },
			new UnityEngine.Vector3(5f, -20f, 0f), new UnityEngine.Vector3(50f, -50f, 0f)));
		this._steps.Add(new FTEStepAction(() =>
		{
			// The eventcenterHIDE Lua event is posted before CampWar opens, and the dialog
			// receives BorderFortressProxy.ifFlagShow as its second argument.
			App.EventMgr.PostLuaEvent("eventcenterHIDE", new object[0]);
			App.GUIMgr.OpenDialog(GUIDialogId.CampWar, App.ProxyMgr.BorderFortressProxy.ifFlagShow, null, null);
		}));
		// A 0.5 wait separates opening the dialog from showing the NPC.
		this._steps.Add(new FTEStepWait(0.5f));
		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
		{
			DI18n.T(this.content),
		}, null, true));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
	}
}
