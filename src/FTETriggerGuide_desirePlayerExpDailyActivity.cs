/// <summary>
/// Clicks TopLeftMenuDailyQuest on the main chrome and posts the dailyActivity Lua event with
/// "active". It then shows the assistant speaking a fixed text key at the bottom left and hides it.
/// </summary>
public class FTETriggerGuide_desirePlayerExpDailyActivity : FTETriggerBaseTask
{
	public FTETriggerGuide_desirePlayerExpDailyActivity()
    {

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
        this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        // Unlike FTETriggerGuide_DailyQuest, the text key is fixed here and no
        // DailyActivityLayoutBtnTglQuest click comes before the NPC appears.
        this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
        {
            DI18n.T("dialog.guide_book.desire_player_exp_daily_activity.desc"),
        }, null, true));
        this._steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
