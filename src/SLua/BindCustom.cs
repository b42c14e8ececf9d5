/*
 * Collects the registration methods of the generated Lua wrapper classes for generic collections,
 * battle types, UI widgets and game managers into one array of delegates, each taking a native
 * pointer. A binder marked with LuaBinderAttribute can call GetBindList to obtain the delegates
 * and invoke each one against a Lua state. The class keeps no state of its own.
 */
using UnityEngine;
using System;
using SLua;

namespace SLua
{
	[LuaBinderAttribute(3)]
	public class BindCustom
	{
		/// <summary>
		/// The constructor does nothing; GetBindList is static, so no instance is needed to use it.
		/// </summary>
		public BindCustom()
		{

		}
		/// <summary>
		/// Returns the registration delegates in the order they are written below; no entry is
		/// skipped or filtered.
		/// </summary>
		public static Action<IntPtr>[] GetBindList()
		{
			// Each entry is a method group converted to Action<IntPtr>, so every listed wrapper
			// class must expose a static reg method taking one IntPtr and returning void, or the
			// file fails to compile. To expose another type to Lua, add its wrapper's reg here.
			Action<IntPtr>[] list = {
				Lua_System_Collections_Generic_List_1_int.reg,
				Lua_System_Collections_Generic_Dictionary_2_int_string.reg,
				Lua_System_Collections_Generic_Dictionary_2_int_int.reg,
				Lua_System_Collections_Generic_Dictionary_2_string_System_Object.reg,
				Lua_System_Collections_Generic_Dictionary_2_string_string.reg,
				Lua_System_String.reg,
				Lua_System_Collections_Generic_List_1_EventDelegate.reg,
				Lua_Tupple_2_string_System_Action.reg,
				Lua_Tupple_2_System_UInt32_bool.reg,
				Lua_BattleV3_Instruction.reg,
				Lua_BattleV3_IdleInstruction.reg,
				Lua_BattleV3_MoveInstruction.reg,
				Lua_BattleV3_CastSkillInstruction.reg,
				Lua_BattleV3_DamageInstruction.reg,
				Lua_BattleV3_DeadInstruction.reg,
				Lua_System_Collections_Generic_List_1_BattleV3_Instruction.reg,
				Lua_BattleV3_BattlePlayerToLua.reg,
				Lua_BattleV3_BattleInputToLua.reg,
				Lua_System_Collections_Generic_List_1_BattleV3_BattleInputToLua.reg,
				Lua_BattleV3_FighterAttr.reg,
				Lua_BattleV3_FighterAttrType.reg,
				Lua_BattleV3_SkillContext.reg,
				Lua_BattleV3_FighterState.reg,	
				Lua_LuaUtils.reg,
				Lua_LuaNetWorkManager.reg,
				Lua_LuaResMananger.reg,
				Lua_TimerManager.reg,
				Lua_LuaEventManager.reg,
				Lua_Utils.reg,			
				Lua_App.reg,
				Lua_GUIMgr.reg,
				Lua_SoundMgr.reg,
				Lua_EventKit_EventMgr.reg,
				Lua_GameUtils.reg,
				Lua_UIRect.reg,			
				Lua_UIPanel.reg,
				Lua_UIWidget.reg,
				Lua_UIWidgetContainer.reg,
				Lua_UIButtonColor.reg,
				Lua_UIButton.reg,
				Lua_UILabel.reg,
				Lua_UIBasicSprite.reg,
				Lua_UISprite.reg,
				Lua_UIGrid.reg,
				Lua_ListView.reg,	
				Lua_UITexture.reg,
				Lua_GridView.reg,
				Lua_UIProgressBar.reg,	
				Lua_UIToggle.reg,		
				Lua_UIEventListener.reg,		
				Lua_UITweener.reg,
				Lua_TweenScale.reg,
				Lua_TweenPosition.reg,
				Lua_TweenAlpha.reg,
				Lua_TweenColor.reg,
				Lua_UIScrollView.reg,
				Lua_ScrollView.reg,
				Lua_SymmetrySprite.reg,
				Lua_UICenterOnChild.reg,
				Lua_EventDelegate.reg,
				Lua_UITable.reg,
				Lua_UIInput.reg,
				Lua_TypewriterEffect.reg,	

				Lua_EmojiSelector.reg,
				Lua_EmojiSprite.reg,					
				Lua_UISlider.reg,	

				Lua_DI18n.reg,
				Lua_UILocalizer.reg,	
				Lua_LoadTexture.reg,	
				
				Lua_SortingOrderOffset.reg,
				Lua_DropItem.reg,			
				Lua_DropItemVO.reg,
				Lua_DropItemVO_DropType.reg,
				Lua_DropItemVO_DropStyle.reg,
				Lua_ItemUseFunc.reg,
				Lua_FTETriggerCondition.reg,
				Lua_FTEMask.reg,
				
				Lua_AppEnv.reg,
				Lua_GeneralProps.reg,
				Lua_TooltipBtn.reg,
				Lua_EquipmentProxy.reg,
				Lua_UIScorllChangingItem.reg,
				Lua_MailRewardToaster_MailAttachmentToasterInfo.reg,
				Lua_GainGeneralToaster_GainGeneralToasterInfo.reg,
				Lua_AllianceGift.reg,
				Lua_ActivityType.reg,	
				Lua_GUIDialogId.reg,	
				Lua_EventId.reg,	
				Lua_RewardToaster_RewardToasterInfo.reg,
				Lua_RewardToaster_QuestRewardToasterInfo.reg,
				Lua_QuestHelper.reg,
				Lua_WebTexture.reg,
				Lua_WebResLoader.reg,
				Lua_PlayerIconType.reg,
				Lua_PlayerInfoProxy.reg,

	            Lua_CampLeadershipProxy.reg,

				Lua_proto_structs_CapitalBuildingType.reg,
				Lua_SceneId.reg,
				Lua_proto_structs_MarchType.reg,
				Lua_proto_structs_MarchSubType.reg,
				Lua_BuffDataProxy.reg,
	            Lua_CapitalWarProxy.reg,
	            Lua_MapColorHelper.reg
			};		
			// A new array is built on every call, so a caller that reorders or clears the returned
			// array does not affect later calls.
			return list;
		}
	}
}
