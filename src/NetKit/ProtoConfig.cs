/*
 * Builds three separate lookup collections: a map from each common.ResponseId to the class its
 * response is read into, a list of response ids read at run time from a JSON text asset, and a
 * fixed list of request names. All members are static and share no state, so they can be called in
 * any order and any number of times. Each call allocates and fills a new collection, so callers
 * own what they get back and changes to one result never reach another. Only the JSON-based method
 * uses anything outside this file, through App.ResMgr and Json.NET.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using Newtonsoft.Json;


namespace NetKit
{
	/// <summary>
	/// Has no fields and only wraps the static builders below, so an instance offers nothing the
	/// static calls don't.
	/// </summary>
	public class ProtoConfig
	{
	
		/// <summary>
		/// Empty public constructor; there is no instance state to set up.
		/// </summary>
		public ProtoConfig ()
		{
		}
		
		//in this function, all possible response parser will be registered
		public static Dictionary<common.ResponseId, Type> GetAllRegisteredResponseProto()
		{
			// A new dictionary is built on every call, so every Add below runs again each time and
			// a caller's changes stay in its own copy. Dictionary.Add throws ArgumentException
			// when the key is already present, so each ResponseId below may appear only once. A
			// repeated key makes the whole method throw and no table is returned at all.
			Dictionary<common.ResponseId, System.Type > configMap = new Dictionary<common.ResponseId, Type>();
			// Keys are enum members and values are Type objects taken with typeof, so the pairing
			// is fixed at compile time. An enum member or type that does not exist stops the build
			// rather than failing at run time.
			configMap.Add(common.ResponseId.RC, typeof(RpRC));
			configMap.Add(common.ResponseId.RE, typeof (RpRE));
			// The ERROR id is registered like any other entry; nothing in this method treats it
			// differently from the data responses.
			configMap.Add(common.ResponseId.ERROR, typeof (RpError));
			configMap.Add(common.ResponseId.LOGIN_DATA, typeof (RpLoginData));
			configMap.Add(common.ResponseId.CITY, typeof (RpCity));
			configMap.Add(common.ResponseId.USER, typeof (RpUser));
			configMap.Add(common.ResponseId.BUILDING_LIST, typeof (RpBuildingList));
			configMap.Add(common.ResponseId.RES_BUILDING_LIST, typeof (RpResBuildingList));
			configMap.Add(common.ResponseId.PLAYER, typeof (RpPlayer));
			configMap.Add(common.ResponseId.ENERGY_BUY_TIMES, typeof (RpEnergyBuyTimes));
			configMap.Add(common.ResponseId.MAP_CITIES, typeof(RpMapCities));
			configMap.Add(common.ResponseId.MAP_RESOURCES, typeof(RpMapResources));
			configMap.Add(common.ResponseId.MAP, typeof(RpMap));
			configMap.Add(common.ResponseId.MAP_TILE, typeof(RpMapTile));
			configMap.Add(common.ResponseId.JOB_COMPLETE, typeof(RpJobComplete));
			configMap.Add(common.ResponseId.JOB_INFO, typeof(RpJobInfo));
			configMap.Add(common.ResponseId.JOB_INFO_LIST, typeof(RpJobInfoList));
			configMap.Add(common.ResponseId.BOOKMARK_LIST, typeof(RpBookmarkList));
			configMap.Add(common.ResponseId.BOOKMARK, typeof(RpBookmark));
			configMap.Add(common.ResponseId.REALM_LIST, typeof(RpRealmList));
			configMap.Add(common.ResponseId.DEVICE_REG, typeof(RpDeviceReg));

			// Blank lines only group entries for reading. Lookup is by key, so the position of an
			// Add in this list has no effect on the result.
			configMap.Add(common.ResponseId.UNIT_LIST, typeof (RpUnitList));
			configMap.Add(common.ResponseId.GENERAL_LIST, typeof (RpGeneralList));
			configMap.Add(common.ResponseId.RESEARCH_LIST, typeof (RpResearchList));
			configMap.Add(common.ResponseId.PLAYER_ITEM_LIST, typeof (RpPlayerItemList));
			configMap.Add(common.ResponseId.MARCH_TEAM_LIST, typeof (RpMarchTeamList));

			configMap.Add(common.ResponseId.BATTLE_LIST, typeof (RpBattleList));
			configMap.Add(common.ResponseId.BATTLE_INFO, typeof (RpBattleInfo));
			configMap.Add(common.ResponseId.MARCHES, typeof (RpMarches));
			
			configMap.Add(common.ResponseId.MAIL_LIST, typeof (RpMailList));
			configMap.Add(common.ResponseId.MAIL_CONTENT, typeof (RpMailContent));
			configMap.Add(common.ResponseId.REPORT_CONTENT, typeof (RpReportContent));

			configMap.Add(common.ResponseId.TARGET_MARCH_LIST, typeof(RpTargetMarchList));

			configMap.Add(common.ResponseId.REFRESH_MARCHES_IN_BLOCKS, typeof(RpRefreshMarchesInBlock));
			configMap.Add(common.ResponseId.UPDATE_MARCHES_IN_BLOCKS, typeof(RpUpdateMarchesInBlock));
			configMap.Add(common.ResponseId.RAID_RECORD_LIST, typeof(RpRaidRecordList));

			configMap.Add(common.ResponseId.QUESTS, typeof(RpQuests));
			// The pairing of id and type is whatever each Add states, not something derived from
			// the names: AUTO_CLAIMED_QUESTS maps to RpClaimedQuests, not to a type named after
			// the id.
			configMap.Add(common.ResponseId.AUTO_CLAIMED_QUESTS, typeof(RpClaimedQuests));

			configMap.Add(common.ResponseId.RANK_LIST, typeof(RpPlayerRankList));

			configMap.Add(common.ResponseId.GENERAL_INFO, typeof(RpGeneralInfo));
			configMap.Add(common.ResponseId.GENERAL_ILLUSTRATION_LIST, typeof(RpGeneralIllustrationList));

			configMap.Add(common.ResponseId.DAILY_QUESTS, typeof(RpDailyQuests));

            configMap.Add(common.ResponseId.GET_TRIGGER_FTE, typeof(RpTriggerFteLog));
            configMap.Add(common.ResponseId.CHAT_MSG, typeof(RpChatMessage));

            configMap.Add(common.ResponseId.INIT_GM_PLAYERS, typeof(RpInitGmPlayers));
            configMap.Add(common.ResponseId.GENERAL_DETAIL, typeof(RpGeneralDetail));
            configMap.Add(common.ResponseId.GENERAL_FRAGMENT_LIST, typeof(RpGeneralFragmentList));
            configMap.Add(common.ResponseId.LUCKY_DRAW_RECORDS, typeof(RpLuckDrawRecords));
            configMap.Add(common.ResponseId.LUCKY_DRAW_POND_LIST, typeof(RpLuckyDrawPondInfoList));

            configMap.Add(common.ResponseId.ALLIANCE_LIST, typeof(RpAllianceList));
            configMap.Add(common.ResponseId.ALLIANCE_INFO, typeof(RpAllianceInfo));
           
            configMap.Add(common.ResponseId.ALLIANCE_APPLICATION_LIST, typeof(RpAllianceApplicationList));
            configMap.Add(common.ResponseId.APPLY_ALLIANCE, typeof(RpApplyAlliance));
            configMap.Add(common.ResponseId.ALLIANCE_DIARY_LIST, typeof(RpAllianceDiaryList));
            
            configMap.Add(common.ResponseId.ALLIANCE_MEMBER_LIST, typeof(RpAllianceMemberList));
            
            configMap.Add(common.ResponseId.ALLIANCE_VALIDATE_FAILED, typeof(RpAllianceValidateFailed));
            
            configMap.Add(common.ResponseId.ALLIANCE_TITLE_COUNT, typeof(RpAllianceTitleCount));
            configMap.Add(common.ResponseId.ALLIANCE_RAID_COUNT, typeof(RpAllianceRaidCount));
            configMap.Add(common.ResponseId.ALLIANCE_RAID_LIST, typeof(RpAllianceRaidList));
            configMap.Add(common.ResponseId.ALLIANCE_RAID_HISTORY, typeof(RpAllianceRaidHistoryList));
            
            configMap.Add(common.ResponseId.ALLIANCE_HELP, typeof(RpAllianceHelp));
            configMap.Add(common.ResponseId.ALLIANCE_HELPER, typeof(RpAllianceHelper));
            
            configMap.Add(common.ResponseId.ALLIANCE_MEMBERS_SHORTCUTS, typeof(RpAllianceMembersShortcut));
            
            configMap.Add(common.ResponseId.REINFORCE_TEAMS, typeof(RpReinforceTeams));
            
            configMap.Add(common.ResponseId.PLAYER_DETAIL_INFO, typeof(RpPlayerDetailInfo));
            configMap.Add(common.ResponseId.PLAYER_SIMPLE_INFO, typeof(RpPlayerSimpleInfo));
            
            configMap.Add(common.ResponseId.IPPOS, typeof(RpGetIPPos));
            configMap.Add(common.ResponseId.CHECK_PLAYER_NAME, typeof(RpCheckPlayerName));

            configMap.Add(common.ResponseId.ACTIVITY_QUESTS, typeof(RpActivityQuests));

            configMap.Add(common.ResponseId.ALLIANCE_RANK_LIST, typeof(RpAllianceRankList));
            configMap.Add(common.ResponseId.TOURNAMENT_SUMMARY, typeof(RpTournamentSummary));
            configMap.Add(common.ResponseId.TOURNAMENT_PLAYER_RANK_LIST, typeof(RpTournamentPlayerRankList));
            configMap.Add(common.ResponseId.TOURNAMENT_ALLIANCE_RANK_LIST, typeof(RpTournamentAllianceRankList));
            configMap.Add(common.ResponseId.TOURNAMENT_MEMBER_RANK_LIST, typeof(RpTournamentMemberRankList));
            configMap.Add(common.ResponseId.TOURNAMENT_LIST, typeof(RpTournamentList));
            configMap.Add(common.ResponseId.CAMP_STATUS_LIST, typeof(RpCampStatusList));
            configMap.Add(common.ResponseId.LOGIN_COMPLETE, typeof(RpLoginComplete));

            configMap.Add(common.ResponseId.REALM_VALIDATE_FAILED, typeof(RpRealmValidateFailed));
            configMap.Add(common.ResponseId.ACC_REWARDS, typeof(RpAccRewards));
            configMap.Add(common.ResponseId.FORTRESS_LEVEL, typeof(RpFortressLevel));
            configMap.Add(common.ResponseId.ANNOUNCEMENT_LIST, typeof(RpAnnouncementList));
            configMap.Add(common.ResponseId.TRANSPORT_NOTIFY, typeof(RpTransportNotify));
            configMap.Add(common.ResponseId.CLIENT_REBOOT, typeof(RpReboot));

            configMap.Add(common.ResponseId.CLIENT_RANDOM_KEY, typeof(RpRandomKey));
            configMap.Add(common.ResponseId.RECONNECT_SERVER, typeof(RpReconnectServerList));


            configMap.Add(common.ResponseId.ALLIANCE_DONATE_LIST, typeof(RpAllianceDonateList));
            configMap.Add(common.ResponseId.ALLIANCE_PLAYER_DONATE, typeof(RpAlliancePlayerDonatePoints));
            // Values may repeat even though keys may not: ALLIANCE_PLAYER_DONATE and
            // ALLIANCE_PLAYER_DONATE_POINTS both map to RpAlliancePlayerDonatePoints. A reverse
            // lookup from type to id is therefore not unique.
            configMap.Add(common.ResponseId.ALLIANCE_PLAYER_DONATE_POINTS, typeof(RpAlliancePlayerDonatePoints));

            // Three different ids share RpBlackMarketList as their target, so a lookup by any of
            // the three returns the same Type object.
            configMap.Add(common.ResponseId.BLACKMARKET_BUY_ITEMS, typeof(RpBlackMarketList));
            configMap.Add(common.ResponseId.BLACKMARKET_REFRESH_ITEMS, typeof(RpBlackMarketList));
            configMap.Add(common.ResponseId.BLACKMARKET_GET_ITEMS,typeof(RpBlackMarketList));

            configMap.Add(common.ResponseId.ALLIANCE_WARE_BUY_TIMES, typeof(RpAllianceWareBuyTimes));

            configMap.Add(common.ResponseId.SWEEP_MONSTER_RESULT ,typeof(RpSweepMonsterResult));

            configMap.Add(common.ResponseId.DAILY_KINGDOM_QUEST_LIST ,typeof(RpDailyKingdomQuests));

            configMap.Add(common.ResponseId.GENERAL_SKILL_POINT_BUYTIMES ,typeof(RpGeneralSkillPointBuyTimes));

            configMap.Add(common.ResponseId.TILE_DETAILS_INFO ,typeof(RpTileDetailsInfo));

            configMap.Add(common.ResponseId.CDKEY_USE, typeof(RpUseCDKey));
            configMap.Add(common.ResponseId.PAYMENT_STATUS, typeof(RpPaymentStatus));
            configMap.Add(common.ResponseId.RECHARGE_COMPLETED, typeof(RpRechargeCompleted));

            configMap.Add(common.ResponseId.FFORTRESS_DETAILS, typeof(RpFrontierFortressDetails));
            configMap.Add(common.ResponseId.FFORTRESS_LOG_LIST, typeof(RpFrontierFortressLogList));
            configMap.Add(common.ResponseId.FFORTRESS_SIMPLE_STATUS, typeof(RpFrontierFortressSimpleInfo));
            
            configMap.Add(common.ResponseId.FFORTRESS_WARFARE_INFO, typeof(RpFrontierFortressWarfareInfo));
            configMap.Add(common.ResponseId.FFORTRESS_SCORE_INFO, typeof(RpFrontierFortressScoreInfo));
            // FFORTRESS_SCORE_REWARD_INFO maps to RpClaimFrontierFortressReward. When adding an
            // id, choose the type from what that response carries; the naming of neighbouring
            // entries does not decide it.
            configMap.Add(common.ResponseId.FFORTRESS_SCORE_REWARD_INFO, typeof(RpClaimFrontierFortressReward));


            configMap.Add(common.ResponseId.UPGRADE_LEVEL_QUEST, typeof(RpUpgradeLevelQuest));
            configMap.Add(common.ResponseId.SUM_RECHARGE_ACTIVITY_LIST, typeof(RpSumRechargeActivityInfoList));
            configMap.Add(common.ResponseId.GROWTH_FUND_QUEST, typeof(RpGrowthFundQuest));
            configMap.Add(common.ResponseId.CONTINUOUS_RECHARGE_QUEST, typeof(RpContinuousRechargeQuest));
            configMap.Add(common.ResponseId.CUSTOM_ACTIVITY_INFO, typeof(RpCustomActivityInfo));


            configMap.Add(common.ResponseId.SYSTEMCONF_LIST, typeof(RpSystemConfList));


            configMap.Add(common.ResponseId.BOSS_SUMMON_DROP_ITEMS, typeof (RpBossDropItems));
            configMap.Add(common.ResponseId.BOSS_SUMMON_HISTORY, typeof(RpBossSummonHistory));
            configMap.Add(common.ResponseId.BOSS_SUMMON_RANK,typeof(RpBossSummonRank));
            configMap.Add(common.ResponseId.BOSS_SUMMON_INDEX_PAGE, typeof(RpBossSummonIndexPage));
            configMap.Add(common.ResponseId.BOSS_SUMMON_STRONGHOLD_LIST, typeof(RpBossSummonStrongHoldList));
            // USE_ITEM_DRAW_CHEST and USE_ITEM_GIFT_ITEM both resolve to RpRewardList, so changing
            // that type's shape affects both ids.
            configMap.Add(common.ResponseId.USE_ITEM_DRAW_CHEST ,typeof (RpRewardList));
            configMap.Add(common.ResponseId.USE_ITEM_GIFT_ITEM ,typeof (RpRewardList));
            configMap.Add(common.ResponseId.TRADE_PORT_INDEX, typeof(RpTradePortIndex));
            configMap.Add(common.ResponseId.TRADE_PORT_DRAW, typeof(RpDrawTradePortResult));

            configMap.Add(common.ResponseId.TREASURE_INFO, typeof(RpTreasureInfo));
            configMap.Add(common.ResponseId.TREASURE_LIST, typeof(RpTreasureInfoList));
            configMap.Add(common.ResponseId.MASS_MARCH_LIST,typeof(RpMassMarchList));
            configMap.Add(common.ResponseId.MASS_MARCH_INFO,typeof(RpMassMarchInfo));
            configMap.Add(common.ResponseId.MASS_MARCH_COUNT,typeof(RpMassMarchCount));
            configMap.Add(common.ResponseId.DISMISSED_MASS_MARCH,typeof(RpDismissedMassMarch));
            configMap.Add(common.ResponseId.TREASURE_HIJACK_INFO,typeof(RpTreasureHijackInfo));
            configMap.Add(common.ResponseId.ONLINE_GIFT, typeof(RpOnlineGift));
            configMap.Add(common.ResponseId.ALLIANCE_TERRITORY_LIST, typeof(RpAllianceTerritoryList));
            configMap.Add(common.ResponseId.ALLIANCE_TERRITORY_INFO, typeof(RpAllianceTerritoryInfo));
            
            configMap.Add(common.ResponseId.ALLIANCE_TERRITORY_REINFORCE_TEAM_LIST, typeof(RpAllianceTerritoryReinforceTeamList));
            configMap.Add(common.ResponseId.ALLIANCE_TERRIOTRY_DEDTORYED, typeof(RpAllianceTerritoryDestoryed));
            configMap.Add(common.ResponseId.SEVEN_GOAL_LIST, typeof(RpSevenGoalList));
            configMap.Add(common.ResponseId.SEVEN_GOAL_SHOW, typeof(RpSevenGoalShow));
            configMap.Add(common.ResponseId.SEVEN_GOAL_NEW, typeof(RpSevenGoalBool));
            configMap.Add(common.ResponseId.ALLIANCE_TERRITORY_RANK_INFO, typeof(RpAllianceTerritoryRankInfo));
            configMap.Add(common.ResponseId.SUPER_RESOURCE_LIST, typeof(RpSuperResourceList));
            configMap.Add(common.ResponseId.SUPER_RESOURCE_DETAIL, typeof(RpSuperResourceDetail));
            configMap.Add(common.ResponseId.SUM_CONSUME_ACTIVITY_LIST, typeof(RpSumConsumeActivityInfoList));
            configMap.Add(common.ResponseId.RATE_REWARD, typeof(RpRateReward));
            configMap.Add(common.ResponseId.OPT_CHEST_LIST, typeof(RpOptChestList));
            // MAP_CITY_DESTORYED maps to RpCityBroken. The enum member must be written exactly as
            // common.ResponseId declares it, or the build fails.
            configMap.Add(common.ResponseId.MAP_CITY_DESTORYED, typeof(RpCityBroken));
            configMap.Add(common.ResponseId.ARENA_INFO, typeof(RpArenaInfo));
            configMap.Add(common.ResponseId.ARENA_SIMPLE_INFO, typeof(RpArenaSimpleInfo));
            // ARENA_SQUAD_INFO maps to RpArenaMarchTeamList, another case where the key and the
            // type are paired only by this Add.
            configMap.Add(common.ResponseId.ARENA_SQUAD_INFO, typeof(RpArenaMarchTeamList));
            configMap.Add(common.ResponseId.ARENA_FIGHT_INFO, typeof(RpArenaFightInfo));
            configMap.Add(common.ResponseId.ARENA_BUY_TIMES, typeof(RpArenaShopBuyTimes));
            configMap.Add(common.ResponseId.ARENA_RANK_LIST, typeof(RpArenaRankList));
            configMap.Add(common.ResponseId.ARENA_HISTORY_LIST, typeof(RpArenaHistoryList));
            configMap.Add(common.ResponseId.ARENA_CHAMPION_INFO, typeof(RpArenaChampionInfo));
            configMap.Add(common.ResponseId.ARENA_BE_CHALLENGED, typeof(RpArenaBeChallenged));
            configMap.Add(common.ResponseId.SUPER_PVE_LEFT_ATK_TIMES, typeof(RpLeftSuperPveAttackTimes));
            configMap.Add(common.ResponseId.SUPER_PVE_BOUGHT_ATK_TIMES, typeof(RpBoughtSuperPveTimes));
            configMap.Add(common.ResponseId.BUY_FEATS_TIMES, typeof(RpBuyFeatsTimes));
            configMap.Add(common.ResponseId.ALLIANCE_STRONGHOLD_TRANSITION_TROOPS_LOG, typeof(RpAllianceStrongHoldTransitionTroopLogList));
            configMap.Add(common.ResponseId.EQUIPMENT_LIST, typeof(RpEquipmentList));
            configMap.Add(common.ResponseId.EQUIPMENT_FRAGMENT_LIST, typeof (RpEquipmentFragmentList));
            configMap.Add(common.ResponseId.EQUIPMENT_INFO, typeof(RpEquipmentInfo));
            configMap.Add(common.ResponseId.RETN_LUCKY_STONE_INFO, typeof(RpRetnLuckyStoneInfo));
            configMap.Add(common.ResponseId.MOBILE_BINDING_INFO, typeof(RpMobileBinding));
            configMap.Add(common.ResponseId.MARCH_TEAM_INFO, typeof (RpMarchTeamInfo));
            configMap.Add(common.ResponseId.FORTUNE_WHEEL_FREE_TIMES, typeof (RpFortuneWheelFreeTimes));
            configMap.Add(common.ResponseId.FORTUNE_WHEEL_LIST, typeof (RpFortuneWheelInfoList));
            configMap.Add(common.ResponseId.FORTUNE_WHEEL_REWARDS_RESULT_LIST, typeof (RpFortuneWheelDrawResultList));
            configMap.Add(common.ResponseId.PLAYER_LV_RK_ACTIVITY_INFO, typeof (RpPlayerLvRkAcInfo));
            configMap.Add(common.ResponseId.PLAYER_POWER_RK_ACTIVITY_INFO, typeof (RpPlayerPowerRkAcInfo));
            configMap.Add(common.ResponseId.ALLIANCE_POWER_RK_ACTIVITY_INFO, typeof (RpAllianceRkAcInfo));
            configMap.Add(common.ResponseId.RK_ACTIVITY_SHOW, typeof (RpRkActivityShow));
            configMap.Add(common.ResponseId.GAME_LEVEL_NUM_RK_ACTIVITY_INFO, typeof(RpGameLevelNumRkAcInfo));
            configMap.Add(common.ResponseId.DRAW_FORTUNE_WHEEL_BIG_REWARDS, typeof (RpFortuneWheelBigRewardList));
            configMap.Add(common.ResponseId.ALLIANCE_GIFT_LIST, typeof(RpAllianceGiftList));
            configMap.Add(common.ResponseId.UPDATE_ALLIANCE_GIFT, typeof(RpUpdateAllianceGift));
            configMap.Add(common.ResponseId.DELETE_ALLIANCE_GIFT, typeof (RpDeleteAllianceGift));
            configMap.Add(common.ResponseId.PVE_BOSS_TEAM_LIST, typeof (RpPveBossTeam));
            configMap.Add(common.ResponseId.TIME_LIMIT_PURCHASE_ACTIVITY_LIST,typeof(RpTimeLimitPurchaseActivityInfoList));
            configMap.Add(common.ResponseId.PLAYER_SHORTERM_ACTIVITY_LIST,typeof(RpPlayerShortermActivityInfoList));
            configMap.Add(common.ResponseId.PLAYER_SHORTERM_ACTIVITY_RECORD, typeof(RpPlayerShortermActivityRecord));
            configMap.Add(common.ResponseId.PLAYER_SHORTERM_ACTIVITY_RECORD_LIST, typeof(RpPlayerShortermActivityRecordList));
            configMap.Add(common.ResponseId.PLAYER_IDLE_REWARD, typeof(RpIdleRewardList));
            configMap.Add(common.ResponseId.BUY_OFFLINE_REWARD_TIMES, typeof(RpOfflineRewardBuyTimes));
            configMap.Add(common.ResponseId.PLAYER_MISSION_INFO,typeof(RpMissionInfo));
            configMap.Add(common.ResponseId.CLAIM_MAIL_ATTACHMENT_LIST,typeof(RpClaimMailRewards));
            configMap.Add(common.ResponseId.UPDATE_PLAYER_ITEM_BUFF_INFO, typeof(RpPlayerItemBuffUpdate));
            configMap.Add(common.ResponseId.PLAYER_ITEM_BUFF_INFO_LIST, typeof(RpPlayerItemBuffList));
            configMap.Add(common.ResponseId.CITY_DESTROY_DEBUFF, typeof(RpCityDestroyDebuff));
            configMap.Add(common.ResponseId.CASLE_SKIN, typeof(RpCastleSkinList));
            configMap.Add(common.ResponseId.BANDIT_LIST, typeof(RpBanditInfoList));
            configMap.Add(common.ResponseId.BANDIT_FREE_LINES_LIST, typeof(RpBanditFreeLinesList));
            configMap.Add(common.ResponseId.BANDIT_DRAW, typeof (RpDrawBandit));
            configMap.Add(common.ResponseId.BANDIT_FREE_LINES, typeof (RpBanditFreeLines));
            configMap.Add(common.ResponseId.CAMP_LEADER_SHIP_SKILL_INFO, typeof(RpCampLeaderSkills));
            configMap.Add(common.ResponseId.CAMP_LEADER_SHIP_CAMPAIGN_INFO, typeof(RpCampLeaderShipCampaignInfo));
            configMap.Add(common.ResponseId.CAMP_LEADER_SHIP_VOTE_INFO, typeof(RpGetCampVoteInfo));
            configMap.Add(common.ResponseId.CAMP_LEADER_SHIP_INFO, typeof(RpCampLeaderShipInfo));
            configMap.Add(common.ResponseId.CAMP_LEADER_SHIP_SUITABLE_ROLES, typeof(RpCampPositionSuitableRoles));
            configMap.Add(common.ResponseId.CAMP_DIARY_LIST, typeof(RpCampDiaryList));
            // Reuses RpCampLeaderSkills, which is already registered for
            // CAMP_LEADER_SHIP_SKILL_INFO, so these two ids resolve to the same type.
            configMap.Add(common.ResponseId.CAMP_LEADER_SHIP_SKILL_INFO_FOR_BUFF, typeof(RpCampLeaderSkills));
            configMap.Add(common.ResponseId.AUTOBUILDING_STATUS, typeof(RpAutobuildingStatus));
            configMap.Add(common.ResponseId.ALLIANCE_SUMMARY_INFO,typeof(RpAllianceSummaryInfo));
            configMap.Add(common.ResponseId.GENERATE_PAYMENT_ORDERID, typeof(RpGeneratePaymentOrderId));
            configMap.Add(common.ResponseId.OFFER_LIST, typeof(RpOfferList));
            configMap.Add(common.ResponseId.REPORT, typeof(RpReport));
            configMap.Add(common.ResponseId.OFFER_COMPLETE, typeof(RpOfferComplete));
            configMap.Add(common.ResponseId.CAPITAL_WAR_EVENT_INFO, typeof(RpCapitalWarEventInfo));
            configMap.Add(common.ResponseId.CAPITAL_BUILDING_SIMPLE_INFO, typeof(RpCapitalBuildingInfo));
            configMap.Add(common.ResponseId.CAPITAL_LEADER_INFO, typeof(RpCapitalLeaderInfo));
            configMap.Add(common.ResponseId.CAPITAL_WAR_MY_INFO, typeof(RpCapitalWarPlayerInfo));
            configMap.Add(common.ResponseId.CAPITAL_WAR_BUILDINGS_INFO, typeof(RpCapitalBuildings));
            configMap.Add(common.ResponseId.CAPITAL_BUILDING_DETAILS_INFO, typeof(RpCapitalWarBuildingDetails));
            configMap.Add(common.ResponseId.CAPITAL_WAR_BUILDING_BATTLE_LOG, typeof(RpCapitalWarBuildingLogList));
            // Same type as CAMP_LEADER_SHIP_SUITABLE_ROLES above, so changing
            // RpCampPositionSuitableRoles affects both ids.
            configMap.Add(common.ResponseId.CAPITAL_DEBUFF_SUITABLE_ROLES, typeof(RpCampPositionSuitableRoles));
            configMap.Add(common.ResponseId.PLAYER_ARTILLERY_INFO, typeof(RpPlayerArtilleryInfo));
            configMap.Add(common.ResponseId.ARTILLERY_INFO, typeof(RpArtilleryInfo));
            configMap.Add(common.ResponseId.PLAYER_FILL_ARTILLERY_AMMUNITION_INFO, typeof(RpPlayerFillArtilleryAmmunitionInfo));
            configMap.Add(common.ResponseId.CAPITAL_WAR_PLAYER_RANK, typeof(RpCapitalWarPlayerRank));
            configMap.Add(common.ResponseId.APPEND_MAP, typeof(RpAppendMap));
            configMap.Add(common.ResponseId.CAPITAL_WAR_BUILDING_BUFFS, typeof(RpCapitalWarBuildingBuffs));
            configMap.Add(common.ResponseId.PROPER_POS, typeof(RpGetProperPos));

            // Both city war list ids point at RpCityWarLists, so a change to that type affects
            // both.
            configMap.Add(common.ResponseId.CITY_WAR_LISTS, typeof(RpCityWarLists));
            configMap.Add(common.ResponseId.CITY_WAR_LISTS_BY_ALLIANCE, typeof(RpCityWarLists));
            configMap.Add(common.ResponseId.CITY_WAR_INFO, typeof(RpGetCityWarInfo));
            configMap.Add(common.ResponseId.UPDATE_CITY_WAR_INFO, typeof(RpUpdateCityWar));
            configMap.Add(common.ResponseId.CITY_WAR_DIARY, typeof(RpCityWarDiary));
            configMap.Add(common.ResponseId.CITY_WAR_OCCUPY_INFO, typeof(RpCityOccupyInfo));
            configMap.Add(common.ResponseId.CAPITAL_CAMP_TAKEN_TIME, typeof(RpCapitalCampTakenTime));
            configMap.Add(common.ResponseId.LOGIN_IN_CREATE_USER_COMPLETE, typeof(RpLoginInCreateUserComplete));
            configMap.Add(common.ResponseId.TLLD_AC_INFO, typeof(RpTlldAcInfo));
            configMap.Add(common.ResponseId.TLLD_RECORD_INFO, typeof(RpTlldRecordInfo));

            // Dictionary enumeration order is not guaranteed, so callers must look entries up by
            // key and not rely on the order of the Add calls. An id with no entry is simply
            // absent: TryGetValue returns false and the indexer throws KeyNotFoundException.
            return configMap;
        }

	    /// <summary>
	    /// Reads the set of response ids from the text asset named "LuaCareResponseConfig" instead
	    /// of a hard-coded table, so the set changes by editing that asset. The JSON must be an
	    /// object whose property names are ResponseId names and whose values are strings. For
	    /// example, {"CHAT_MSG":"a","QUESTS":"b"} gives a list holding CHAT_MSG and QUESTS.
	    /// </summary>
	    public static List<common.ResponseId> GetLuaNeedHandleResponse()
	    {
            List<common.ResponseId> ids = new List<common.ResponseId>();
            // Synchronous load through App.ResMgr: the method waits for the call to return, then
            // reads the returned asset's text directly on the next line.
            TextAsset textAsset = App.ResMgr.LoadSync<TextAsset>("LuaCareResponseConfig");

            // Json.NET turns each property name into a common.ResponseId while building the
            // dictionary. A name that matches no enum member makes deserialization throw a
            // JsonSerializationException instead of skipping that entry. The string values are
            // parsed but never used below.
            var responseMap = JsonConvert.DeserializeObject<Dictionary<common.ResponseId, string>>(textAsset.text);
            // Copies the keys in the dictionary's enumeration order, which Dictionary does not
            // promise, so the order of the resulting list should not be relied on. Dictionary keys
            // are distinct, so the list holds no duplicate ids. An empty JSON object {} gives an
            // empty list.
            foreach (var item in responseMap)
            {
                // Only the key is kept; the string value of each entry is dropped here and never
                // leaves this method.
                ids.Add(item.Key);
            }

	        // A new list is returned per call, and the asset is loaded and parsed again on each
	        // call.
	        return ids;
	    }
        /// <summary>
        /// Returns a fixed list of eighteen request names in the order they are added below. Unlike
        /// GetLuaNeedHandleResponse it reads no asset, so changing the set needs a code change.
        /// </summary>
        public static List<string> GetLuaCareRequestFileConfig()
        {
            // Despite its name this is a List<string>, not a map. List.Add accepts duplicates, so
            // adding a name twice keeps both copies instead of throwing as the Dictionary in
            // GetAllRegisteredResponseProto would.
            List<string> configMap = new List<string>();

            // Names are plain strings with no compile-time check, so a misspelt entry still builds
            // and is returned exactly as written.
            configMap.Add("rq_building");
            configMap.Add("trade_port");
            configMap.Add("rq_draw_lucky");
            configMap.Add("rq_refresh_daily_kingdom_quest");
            configMap.Add("rq_daily_kingdom_quest_operation");
            configMap.Add("rq_claim_daily_kingdom_quest_reward");
            configMap.Add("rq_claim_activity_quest");
            configMap.Add("rq_draw_fortune_wheel");
            configMap.Add("rq_alliance_gift");
            configMap.Add("timeLimitPurchaseActivity");
            configMap.Add("rq_claime_player_shorterm_activity");
            configMap.Add("rq_bandit");
            configMap.Add("rq_paomadeng");
            configMap.Add("rq_claime_chapter_reward");
            configMap.Add("rq_switch_artillery_status");
            configMap.Add("rq_capital_building_info");
            configMap.Add("rq_data");
            configMap.Add("rq_city_war");

            // A new list is returned on each call, so the caller can add or remove names without
            // affecting later calls.
            return configMap;
        }
	}
}
