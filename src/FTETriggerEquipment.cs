/*
 * Builds the equipment guide. The assistant explains, and the player equips an item through three
 * button clicks. The event menu then closes, the city loads if needed, and city slot 112 is
 * focused and clicked. The player is then led through wearing, going to smelt, choosing a material
 * and smelting, with speech between each group.
 */
using UnityEngine;
using System.Collections.Generic;

public class FTETriggerEquipment : FTETriggerBaseTask
{
    public FTETriggerEquipment() : base()
    {

    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        //角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string>{DI18n.T("trigger_fte.equipment_step_1"), DI18n.T("trigger_fte.equipment_step_2")}));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

		_steps.Add(new FTEStepUIClick_Trigger("EquipmentSlotButton", true));
		_steps.Add(new FTEStepUIClick_Trigger("EquipmentSelectButton", true));
		_steps.Add(new FTEStepUIClick_Trigger("EquipmentPutonButton", true));

        //角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.equipment_step_3") }));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepAction(() =>
        {
            App.GUIMgr.MainChrome.CloseEventMenu(null);
        }));

        // Checked while the list is built at the start of the guide, not when this point in the
        // sequence is reached; if the player is already in the city then, no load step is added.
        if(!App.SceneMgr.IsInCityScene)
        {
			_steps.Add(new FTEStepLoadCity(true));
		}
		
		//角色動畫
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.equipment_step_4") }));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        _steps.Add(new FTEStepCitySlotFocus(112));
        _steps.Add(new FTEStepCitySlotClick(112));
            
        // Turns the mask back on after the slot click, before the next speech.
        _steps.Add(new FTEStepAction(()=>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));
        

        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.equipment_step_5") }));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

		_steps.Add(new FTEStepUIClick_Trigger("EquipmentWearing", true));	//点击已装备按钮
		_steps.Add(new FTEStepUIClick_Trigger("EquipmentGotoSmelt", true));	//点击前往熔炼

        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string>{DI18n.T("trigger_fte.equipment_step_6"), DI18n.T("trigger_fte.equipment_step_7")}));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

		_steps.Add(new FTEStepUIClick_Trigger("EquipmentSmeltMaterial", true));	//点击材料
		_steps.Add(new FTEStepUIClick_Trigger("EquipmentSmeltButton", false));	//点击熔炼

        //說話
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("trigger_fte.equipment_step_8") }));
    	//站立
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
