/// <summary>
/// Guides the player to daily quests by clicking TopLeftMenuDailyQuest on the main chrome and
/// posting the dailyActivity Lua event with "active". It then clicks the
/// DailyActivityLayoutBtnTglQuest dialog element and has the assistant speak the stored content
/// before hiding it.
/// </summary>
public class FTETriggerGuide_DailyQuest : FTETriggerBaseTask
{
	private string content = string.Empty;
	public FTETriggerGuide_DailyQuest(string str)
	{
		this.content = str;
	}
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();
        this._steps.Add(new FTEGuideMainChromeClick("TopLeftMenuDailyQuest", () => { this.Interrupt(); }));
        this._steps.Add(new FTEStepAction(() =>
        {
            App.EventMgr.PostLuaEvent("dailyActivity", new object[]
			{
				"active"
			});
        }));
        // Like the chrome click above, this step receives a callback that calls Interrupt on this
        // task.
        this._steps.Add(new FTEGuideDialogClick("DailyActivityLayoutBtnTglQuest", () => { this.Interrupt(); }));
		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
		{
			DI18n.T(this.content),
		}, null, true));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
	}
}
