/*
 * Queues the research-center tutorial. It closes open dialogs, loads the city if needed, prompts,
 * then focuses and clicks city slot 2 and highlights the custom button in the city info view. It
 * then opens the research event menu and guides the player into starting silver-production
 * research. Two wait steps gate progress: the first waits until FTEMask has the button's trigger,
 * and the second waits until the event menu stops animating.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerResearchCenter : FTETriggerBaseTask
{
	public FTETriggerResearchCenter()
	{
			
	}
	
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();

		//研究中心
		App.GUIMgr.CloseAllDialogs();
		// The scene check happens when the steps are loaded, not when they run, so the load-city
		// step is queued only if the city was not shown at that moment.
		if(!App.SceneMgr.IsInCityScene)
			_steps.Add(new FTEStepLoadCity(true));
		
		_steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
		_steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.research.step_1") }));
		_steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
		
		_steps.Add(new FTEStepCitySlotFocus(2));
		
		_steps.Add(new FTEStepCitySlotClick(2));


        _steps.Add(new FTEStepAction(delegate
        {
        }));

		// Holds back the next action, which uses the trigger without checking it, until FTEMask
		// can return that trigger.
		_steps.Add(new FTEStepWaitState<bool>(delegate
		{
			FTETrigger evt2Trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("CityInfoViewCustomButton");
			
			return evt2Trigger != null;
		}));
		
		_steps.Add(new FTEStepAction(delegate
        {
            FTETrigger evt3CurTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("CityInfoViewCustomButton");
            evt3CurTrigger.arrow_offset = new Vector3(-250f, 0f);

            // This is the button's screen position nudged by (30, -40) pixels. The Vector2
            // conversion drops the z of the screen point.
            Vector2 evt3Pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(evt3CurTrigger.transform.position) + new Vector3(30, -40f);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(evt3Pos);

            AppEnv.SceneGestureEnabled = false;
        }));

		_steps.Add(new FTEStepUIClick_Trigger("CityInfoViewCustomButton"));

        _steps.Add(new FTEStepAction(delegate
        {
            SingleInstanceComponent<FTEMask>.Get().HideHollow();
            AppEnv.SceneGestureEnabled = true;
        }));

        _steps.Add(new FTEStepAction(delegate
        {
            App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.ResearchView, null, false);
        }));

        // The following prompt and dialog click start only after the menu has finished animating.
        _steps.Add(new FTEStepWaitState<bool>(delegate
        {
            return !App.GUIMgr.MainChrome.isEventMenuAnimating;
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2,
            new List<string>() { DI18n.T("trigger_fte.research.step_4") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEGuideDialogClick("eventMenuResearchSilverProduce",
            null, new Vector3()));

        _steps.Add(new FTEStepUIClick_Trigger("StartResearchSilverProduceButton"));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2,
            new List<string>() { DI18n.T("trigger_fte.research.step_7") }));
		_steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
	}
}
