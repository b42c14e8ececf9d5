/*
 * Kingdom quest guide in which the assistant speaks three translated lines in a single
 * FTEStepNPCSpeak. Exec hands over to DoExec only when DailyKingdomQuestProxy reports the kingdom
 * quest unlocked.
 */
using System.Collections;

public class FTETriggerKingdomQuest : FTETriggerBaseTask
{
	public FTETriggerKingdomQuest()
	{
	}

	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();
		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
		// All three keys go through DI18n.T while the steps are built, not when the speech plays.
		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
		{
			DI18n.T("trigger_fte.daily_quest.step_1"),
			DI18n.T("trigger_fte.daily_quest.step_2"),
			DI18n.T("trigger_fte.daily_quest.step_3")
		}, null, true));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
	}

	public override IEnumerator Exec()
	{
		// When this returns false, the coroutine ends at once without calling DoExec.
		if (App.ProxyMgr.DailyKingdomQuestProxy.IsKingdomQuestUnlock())
		{
			yield return this.DoExec();
		}
		yield break;
	}
}
