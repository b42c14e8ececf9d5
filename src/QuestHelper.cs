/*
 * Builds localized quest names and descriptions from quest config, and offers static entry points
 * to read progress, start guidance and claim rewards. A rule table filled in the static
 * constructor picks the localization key for each quest type. ClaimQuest takes a snapshot of the
 * player's exp and level before claiming, and ShowToaster turns the drop config into reward
 * toasters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class QuestHelper
{
	delegate string QuestNameRule(GDSKit.quest quest);

	/// <summary>
	/// Maps each quest_type to the rule that builds the middle part of the localization key.
	/// </summary>
	static Dictionary<string, QuestNameRule> _questNameRules;

	static QuestHelper()
	{
		_questNameRules = new Dictionary<string, QuestNameRule>()
			{
				{ "build", QuestNameRule_Type_Target },
				{ "build_count", QuestNameRule_Type_Target },
				{ "train", QuestNameRule_Type_Target },
				{ "player_level", QuestNameRule_Type },
				{ "general_level", QuestNameRule_Type },
				{ "pve_level", QuestNameRule_Type },
				{ "general_level_count", QuestNameRule_Type },
				{ "general_skill_level", QuestNameRule_Type },
				{ "gather", QuestNameRule_Type_Target },
				{ "move_city", QuestNameRule_Type_P1 },
				{ "luckydraw", QuestNameRule_Type},
				{ "general_enhance_level", QuestNameRule_Type},
				{ "research", QuestNameRule_Type_Target},
				{ "equipment_level", QuestNameRule_Type},
				{ "equipment_evolve_level", QuestNameRule_Type},
				{ "general_evolve_level", QuestNameRule_Type},
				{ "super_pve_level", QuestNameRule_Type},
				{ "secondary_build", QuestNameRule_Type},
				{ "game_level", QuestNameRule_Type},
				{ "alliance_contribute", QuestNameRule_Type},
				{ "view_city", QuestNameRule_Type},
			};
	}

	public static string GetQuestNameByID(int id)
	{
		var quest = GDSKit.quest.GetInstance(id);
		return GetQuestName(quest);
	}

	public static string GetQuestName(GDSKit.quest quest)
	{
		return GetQuestInfo(quest, "name");
	}

	public static string GetQuestDescription(GDSKit.quest quest)
	{
		return GetQuestInfo(quest, "desc");
	}

	/// <summary>
	/// Builds the key as "quest." + rule result + "." + tail. For example, a build quest with
	/// target farm gives "quest.build_farm.name", and move_city with param1 3 gives
	/// "quest.move_city_3.desc". Unknown types skip the lookup and return a fixed fallback string.
	/// </summary>
	static string GetQuestInfo(GDSKit.quest quest, string tail) {
		QuestNameRule rule = null;
		_questNameRules.TryGetValue(quest.quest_type, out rule);
		if (rule != null)
			return QuestNameReplaceDefault(DI18n.T("quest." + rule(quest) + "." + tail), quest);
		else
			return "Wrong quest name rule";
	}

	static string QuestNameReplaceDefault(string questName, GDSKit.quest quest)
	{
		// Fills the two numeric placeholders from the quest config after translation.
		return questName
			.Replace("%{quest_target_param1}", quest.quest_target_param1.ToString())
			.Replace("%{quest_target_param2}", quest.quest_target_param2.ToString())
			;
	}

	static string QuestNameRule_Type_Target(GDSKit.quest quest)
	{
		return quest.quest_type + "_" + quest.quest_target;
	}

	static string QuestNameRule_Type(GDSKit.quest quest)
	{
		return quest.quest_type;
	}

	static string QuestNameRule_Type_P1(GDSKit.quest quest)
	{
		return quest.quest_type + "_" + quest.quest_target_param1;
	}

	public static string GetQuestProgress(uint questID)
	{
        // Looks only among open quests.
        var quest = App.ProxyMgr.QuestProxy.GetOpenQuest(questID);
        return quest.progress;
    }

    public static void GuideQuest(uint questID)
	{
		Quest quest = App.ProxyMgr.QuestProxy.GetQuest(questID);
		// The task manager runs the guide by enumerating its one-step iterator.
		App.TaskMgr.Exec(new QuestGuideTask(quest).Exec());
	}

	public static void ClaimQuest(uint questID)
	{
		// Captured before the claim so the toaster gets the exp and level from before the reward
		// is applied.
		var old_exp = App.ProxyMgr.PlayerProxy.player.exp;
		var old_level = App.ProxyMgr.PlayerProxy.player.level;
		var quest = App.ProxyMgr.QuestProxy.GetQuest(questID);
		App.ProxyMgr.QuestProxy.ClaimReward(questID, () => {
			ShowToaster(old_exp, old_level, quest.questGDS.drop_content, quest.questGDS.quest_reward_exp);
		});
	}

	public static void ShowToaster(ulong exp, uint lvl, GDSKit.quest.composed_drop_content[] drop_content, int exp_reward)
	{
		var info = new RewardToaster.QuestRewardToasterInfo();
		
		info.currentExp = exp;
		info.currentLevel = lvl;
		info.title = DI18n.T("toaster.claim_quest_reward");
		
		List<DropItemVO> voList = new List<DropItemVO>();
		List<string> generals = new List<string>();
		int gold = 0, silver = 0, food = 0, wood = 0;
		// Item-like drops become icons without counts, and general drops are also queued for their
		// own toaster. Currencies are summed per type, so two gold drops of 100 and 50 give a
		// goldReward of 150. Other drop types are ignored.
		foreach (var item in drop_content) {
			ItemType itemType = (ItemType)item.drop_type;
			if (itemType == ItemType.ITEM_NORMAL ||
			    itemType == ItemType.ITEM_GENERAL ||
			    itemType == ItemType.ITEM_GENERAL_FRAGMENTS ||
			    itemType == ItemType.ITEM_EQUIPMENT ||
			    itemType == ItemType.ITEM_EQUIPMENT_FRAGMENT) {
				voList.Add(DropItemVO.CreatDropItemVO(itemType, item.drop_name, item.drop_quantity, DropItemVO.DropStyle.CountBelowIcon, isShowCount: false));
				if (itemType == ItemType.ITEM_GENERAL) {
					generals.Add(item.drop_name);
				}
			} else if (itemType == ItemType.ITEM_GOLD) {
				gold += item.drop_quantity;
			} else if (itemType == ItemType.ITEM_SILVER) {
				silver += item.drop_quantity;
			} else if (itemType == ItemType.ITEM_FOOD) {
				food += item.drop_quantity;
			} else if (itemType == ItemType.ITEM_WOOD) {
				wood += item.drop_quantity;
			}
		}
		
		info.dropVOs.AddRange(voList);
		info.goldReward = gold;
		info.silverReward = silver;
		info.foodReward = food;
		info.woodReward = wood;
		info.expReward = exp_reward;

		App.GUIMgr.ShowToaster(info, false);
		
		// Shows one gain toaster per general drop, after the reward toaster and in drop order; a
		// general listed twice gets two toasters.
		foreach (var general in generals) {
			App.GUIMgr.ShowToaster(new GainGeneralToaster.GainGeneralToasterInfo(general), false);
		}
	}
}
