/*
 * Queues a tutorial for founding a second city. The assistant speaks, the camera focuses on city
 * slot 104, the slot is clicked, and the player is then walked through the military and economy
 * choices in the create view, with prompts in between.
 */
using System.Collections.Generic;
using UnityEngine;


public class FTETriggerOuterCity : FTETriggerBaseTask
{
	public FTETriggerOuterCity()
	{
			
	}
	
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();

		//建立第二城市
		_steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
		_steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.secondary_city.step_1") }));
		_steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
		
		// The focus step and the click step use the same slot id, so change both together.
		_steps.Add(new FTEStepCitySlotFocus(104));
		
		_steps.Add(new FTEStepCitySlotClick(104));

		_steps.Add(new FTEStepUIClick_Trigger("OuterCityCreateSelectMilitary"));
		
		_steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
		_steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.secondary_city.step_3") }));
		
		_steps.Add(new FTEStepUIClick_Trigger("OuterCityCreateSelectEconomy"));

		_steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.secondary_city.step_2") }));
		_steps.Add(new FTEStepNPCSpeak((FTEMask.Position)2, 
            new List<string>() { DI18n.T("trigger_fte.secondary_city.step_4") }));

		_steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));


	}
}
