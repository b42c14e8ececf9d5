/*
 * Queues the resource-collection tutorial. It shows an assistant prompt, loads the city if the
 * city scene was not shown when the steps were loaded, then focuses and clicks city slot 110.
 * Finally it enables the FTEMask mask and shows a second prompt.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerTradeStation : FTETriggerBaseTask
{
	public FTETriggerTradeStation()
	{
			
	}
	
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();
		_steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
		_steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.tap_resource.step_1") }));
		
		_steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

		if(!App.SceneMgr.IsInCityScene)
			_steps.Add(new FTEStepLoadCity(true));
		//collect resource
		_steps.Add(new FTEStepCitySlotFocus(110));
		
		_steps.Add(new FTEStepCitySlotClick(110));
		_steps.Add(new FTEStepAction(delegate
        {
            // Runs after the slot click, so the mask is up before the closing prompt.
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.tap_resource.step_2") }));

        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
	}
}
