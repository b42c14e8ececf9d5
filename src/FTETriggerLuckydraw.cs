/// <summary>
/// Scripted lucky draw guide built as one long step list. The assistant introduces it, city slot
/// 100 is focused and clicked, and Lua events drive the draw screen. FTEMask hollows highlight the
/// ten-times draw button and then the back button, and the guide ends by steering a click on
/// ConsoleNavigationMenu0. Each hollow is placed at a trigger's world position projected to the
/// screen plus a fixed offset, and each is hidden after its click step. Scene gestures are turned
/// off near the end and turned back on only by the final step.
/// </summary>
public class FTETriggerLuckydraw : FTETriggerBaseTask
{
	private bool mHasMoveToMapFinish;
	public FTETriggerLuckydraw()
	{
	}

	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();

		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, DI18n.T("trigger_fte.luckydraw.step_1"), null, true));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

		this._steps.Add(new FTEStepCitySlotFocus(100));
		// Unlike the slot clicks in the other guides, this one gets no Interrupt callback.
		this._steps.Add(new FTEStepCitySlotClick(100));
		this._steps.Add(new FTEStepWait(1.2f));

		this._steps.Add(new FTEStepAction(()=>
			{
                SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                SingleInstanceComponent<FTEMask>.Get().ClearUIResponsbleCheck();
			}));

		this._steps.Add(new FTEStepAction(()=>
		{
            // The GameObject of the LuckyDraw_OpenSuperDraw trigger is the only argument sent with
            // the luckyDrawFTE Lua event.
            var go = SingleInstanceComponent<FTEMask>.Get().GetTrigger("LuckyDraw_OpenSuperDraw").gameObject;
            App.EventMgr.PostLuaEvent("luckyDrawFTE", new object[]
				{
					go
                });
            
		}));

		this._steps.Add(new FTEStepWait(1.2f));

		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.RightBottom, FTEStepNPCShow.NPCType.None, string.Empty, string.Empty));
		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Right, DI18n.T("trigger_fte.luckydraw.step_3"), null, true));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.RightBottom));

		//高亮10连抽按钮
		this._steps.Add(new FTEStepAction(()=>
		{
            var trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("LuckyDraw_DrawTenTimes");
            // WorldToScreenPoint returns pixel coordinates with depth in z, and the two-argument
            // Vector3 leaves z at 0. A button projected to (400, 300, 10) therefore puts the
            // hollow at (520, 300, 10).
            var pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + new UnityEngine.Vector3(120, 0);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos);
		}));

		this._steps.Add(new FTEStepUIClick_Trigger("LuckyDraw_DrawTenTimes"));
		this._steps.Add(new FTEStepAction(()=>
		{
			SingleInstanceComponent<FTEMask>.Get().HideHollow();
		}));

		this._steps.Add(new FTEStepAction(()=>
		{
			App.EventMgr.PostLuaEvent("luckyDrawFTEDrawTen", null);
		}));

		// A wait of 12 separates the luckyDrawFTEDrawTen event from luckyDrawFTENPC.
		this._steps.Add(new FTEStepWait(12));
		this._steps.Add(new FTEStepAction(()=>
		{
			App.EventMgr.PostLuaEvent("luckyDrawFTENPC", null);
		}));

		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Right, DI18n.T("trigger_fte.luckydraw.step_5"), null, true));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.RightBottom));

		this._steps.Add(new FTEStepAction(()=>
		{
            var trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("LuckyDraw_Back");
            // The offset here is (10, -40): a back button projected to (50, 600, 10) yields a
            // hollow at (60, 560, 10).
            var pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + new UnityEngine.Vector3(10, -40);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos);
		}));

		//点击返回按钮
		this._steps.Add(new FTEStepUIClick_Trigger("LuckyDraw_Back", true, null, (obj)=>
		{
            // The callback given to this click step calls GameUtils.ShowLuckDraw(false).
            GameUtils.ShowLuckDraw(false);
		}));

		this._steps.Add(new FTEStepAction(()=>
		{
			SingleInstanceComponent<FTEMask>.Get().HideHollow();
		}));

		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, DI18n.T("trigger_fte.luckydraw.step_7"), null, true));

		this._steps.Add(new FTEStepAction(()=>
		{
			// Gestures are switched off before the NPC is hidden and stay off until the last step,
			// which follows the ConsoleNavigationMenu0 click.
			AppEnv.SceneGestureEnabled = false;
		}));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

		this._steps.Add(new FTEStepAction(()=>
		{
			// The FTEAddTriggerMarchTeamMenu event is posted before the ConsoleNavigationMenu0
			// lookup in the same action. The hollow offset is (70, -50).
			App.EventMgr.Post(EventId.FTEAddTriggerMarchTeamMenu, null);

            var trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("ConsoleNavigationMenu0");
            var pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + new UnityEngine.Vector3(70, -50);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos);
		}));

		this._steps.Add(new FTEStepUIClick_Trigger("ConsoleNavigationMenu0"));
		this._steps.Add(new FTEStepAction(()=>
		{
			// Turns scene gestures back on after the earlier step disabled them.
			AppEnv.SceneGestureEnabled = true;
		}));
	}
}
