// Stand-in for the game server: the answer of a request no [Answers] method takes. It gets the
// responses its client code listens for: those the table below names, read from the proxies and
// mediators that send each request (the SocketMgr.AddListener beside its SendProto, what its
// success callback reads), else the response of the same name (H_X, H_GET_X, H_PUT_X or H_POST_X
// answer X) where NetKit.ProtoConfig registers one. Each is the player's kept message where it
// keeps one, else a message with nothing but the seqNum; then the RC.
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private static readonly Dictionary<RequestId, ResponseId[]> PAIRS = new Dictionary<RequestId, ResponseId[]>
        {
            // CityProxy, ItemConsumeMediator
            { RequestId.H_AUTOBUILDING, new[] { ResponseId.AUTOBUILDING_STATUS } },
            { RequestId.H_BUY_AUTOBUILDING, new[] { ResponseId.AUTOBUILDING_STATUS } },
            { RequestId.H_CHANGE_CASTLE_SKIN, new[] { ResponseId.CASLE_SKIN } },
            { RequestId.H_REPAIRE_CITY, new[] { ResponseId.CITY } },
            { RequestId.H_REBUILD_CITY, new[] { ResponseId.CITY } },
            // PlayerItemProxy
            { RequestId.H_USE_ITEM, new[] { ResponseId.PLAYER_ITEM_LIST } },
            { RequestId.H_BUY_ITEM, new[] { ResponseId.PLAYER_ITEM_LIST } },
            { RequestId.H_BUY_AND_USE_ITEM, new[] { ResponseId.PLAYER_ITEM_LIST } },
            { RequestId.H_GET_BLACKMARKET_ITEMS, new[] { ResponseId.BLACKMARKET_GET_ITEMS } },
            { RequestId.H_PUT_BUY_ALLIANCE_WARE, new[] { ResponseId.ALLIANCE_WARE_BUY_TIMES, ResponseId.PLAYER_ITEM_LIST } },
            // PlayerGloryMediator, EnergyMediator
            { RequestId.H_PUT_UPGRADE_FEATS_LEVEL, new[] { ResponseId.PLAYER } },
            { RequestId.H_PUT_BUY_ENERGY_TIMES, new[] { ResponseId.ENERGY_BUY_TIMES } },
            // GeneralProxy, GeneralFragmentProxy
            { RequestId.H_ENGAGE_GENERAL, new[] { ResponseId.GENERAL_LIST } },
            { RequestId.H_PUT_ENVOLE_GENERAL, new[] { ResponseId.GENERAL_LIST } },
            { RequestId.H_PUT_COMPOSITE_GENERAL, new[] { ResponseId.GENERAL_FRAGMENT_LIST, ResponseId.GENERAL_LIST } },
            { RequestId.H_PUT_DECOMPOSITE_GENERAL, new[] { ResponseId.GENERAL_FRAGMENT_LIST } },
            // EquipmentProxy, EquipmentSmeltView
            { RequestId.H_POST_COMPOSITE_EQUIPMENT_FRAGMENT, new[] { ResponseId.EQUIPMENT_FRAGMENT_LIST, ResponseId.EQUIPMENT_LIST } },
            { RequestId.H_POST_SMELT_EQUIPMENT, new[] { ResponseId.EQUIPMENT_LIST } },
            // QuestProxy, DailyActivityProxy, DailyKingdomQuestProxy, ActivityLoginProxy, CommentProxy,
            // ActivitySevenGoalRewardMediator, GameLevelProxy
            { RequestId.H_GET_ACTIVITY_QUEST_LIST, new[] { ResponseId.ACTIVITY_QUESTS } },
            { RequestId.H_PUT_CLAIM_ACTIVITY_QUEST, new[] { ResponseId.ACTIVITY_QUESTS } },
            { RequestId.H_REFRESH_DAILY_KINGDOM_QUEST, new[] { ResponseId.DAILY_KINGDOM_QUEST_LIST } },
            { RequestId.H_TAKE_DAILY_KINGDOM_QUEST, new[] { ResponseId.DAILY_KINGDOM_QUEST_LIST } },
            { RequestId.H_CLAIM_DAILY_KINGDOM_QUEST, new[] { ResponseId.DAILY_KINGDOM_QUEST_LIST } },
            { RequestId.H_CLAIM_DAILY_KINGDOM_QUEST_REWARD, new[] { ResponseId.DAILY_KINGDOM_QUEST_LIST } },
            { RequestId.H_CLAIM_ACC_REWARD, new[] { ResponseId.ACC_REWARDS } },
            { RequestId.H_CLAIM_RATE_REWARD, new[] { ResponseId.RATE_REWARD } },
            { RequestId.H_SEVEN_GOAL_GET_BIG, new[] { ResponseId.SEVEN_GOAL_LIST } },
            { RequestId.H_POST_CHALLENGE_NEXT_MISSION, new[] { ResponseId.PLAYER_MISSION_INFO } },
            // ArenaProxy
            { RequestId.H_BUY_ARENA_WARE_TIMES, new[] { ResponseId.ARENA_BUY_TIMES } },
            { RequestId.H_PUT_BUY_ARENA_WARE, new[] { ResponseId.ARENA_BUY_TIMES } },
            // PveProxy
            { RequestId.H_BUY_SUPER_PVE_TIMES, new[] { ResponseId.SUPER_PVE_BOUGHT_ATK_TIMES } },
            // CampLeadershipProxy
            { RequestId.H_GET_CAMP_POSITION_SUITABLE_ROLES, new[] { ResponseId.CAMP_LEADER_SHIP_SUITABLE_ROLES } },
            // CapitalWarProxy
            { RequestId.H_CAPITAL_DEBUFF_SUIT_ROLES, new[] { ResponseId.CAPITAL_DEBUFF_SUITABLE_ROLES } },
            { RequestId.H_CAPITAL_LEADER_SET_UP_POSITION, new[] { ResponseId.CAPITAL_LEADER_INFO } },
            { RequestId.H_CAPITAL_LEADER_SET_DOWN_POSITION, new[] { ResponseId.CAPITAL_LEADER_INFO } },
            { RequestId.H_CAPITAL_LEADER_BAN_TALK, new[] { ResponseId.CAPITAL_LEADER_INFO } },
            { RequestId.H_GET_CAPITAL_BUILDING_BATTLE_LOGS, new[] { ResponseId.CAPITAL_WAR_BUILDING_BATTLE_LOG } },
            { RequestId.H_GET_CAPITAL_WAR_PLAYR_RANK, new[] { ResponseId.CAPITAL_WAR_PLAYER_RANK } },
            // BorderFortressProxy, MarchProxy
            { RequestId.H_GET_FRONTIER_FORTRESS_SCORE_INFO, new[] { ResponseId.FFORTRESS_SCORE_INFO } },
            { RequestId.H_GET_FRONTIER_FORTRESS_WARFARE_INFO, new[] { ResponseId.FFORTRESS_WARFARE_INFO } },
            { RequestId.H_GET_PLAYER_FORTRESS_LEVEL, new[] { ResponseId.FORTRESS_LEVEL } },
            // Tournament and alliance screens, AllianceTerritoryProxy
            { RequestId.H_POST_DELETE_ALLIANCE_TERRITORY, new[] { ResponseId.ALLIANCE_TERRITORY_LIST } },
            // MarchTeamProxy, MarchProxy: the marches and teams the player keeps
            { RequestId.H_CREATE_MARCH_TEAM, new[] { ResponseId.MARCH_TEAM_LIST } },
            { RequestId.H_UPDATE_MARCH_TEAM, new[] { ResponseId.MARCH_TEAM_LIST } },
            { RequestId.H_UPDATE_MARCH_TEAM_OPERATION, new[] { ResponseId.MARCH_TEAM_LIST } },
            { RequestId.H_DISMISS_GENERAL_IN_MARCH_TEAM, new[] { ResponseId.MARCH_TEAM_LIST } },
            { RequestId.H_RECALL_MARCH_TEAM, new[] { ResponseId.MARCHES } },
            { RequestId.H_POST_ATTACK_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_POST_MINING_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_POST_TREASURE_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_POST_PVE_BOSS_ATTACK_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_POST_BOSS_SUMMON_ATTACK_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_PUT_REINFORCE_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_CREATE_FRONTIER_FORTRESS_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_POST_CREATE_ALLIANCE_TERRITORY_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_POST_CREATE_CAPITAL_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_PUT_CREATE_CITYWAR_TILE_MARCH, new[] { ResponseId.MARCHES } },
            { RequestId.H_CREATE_MASS_MARCH, new[] { ResponseId.MASS_MARCH_LIST } },
            { RequestId.H_JOIN_MASS_MARCH, new[] { ResponseId.MASS_MARCH_LIST } },
            { RequestId.H_DISMISS_MASS_MARCH, new[] { ResponseId.MASS_MARCH_LIST } },
        };

        /// <summary>
        /// The responses a request without an answer method gets, in order.
        /// </summary>
        public static ResponseId[] Paired(RequestId requestId)
        {
            ResponseId[] paired;
            if (PAIRS.TryGetValue(requestId, out paired))
            {
                return paired;
            }
            string name = requestId.ToString();
            name = name.StartsWith("H_") ? name.Substring(2) : name;
            foreach (string prefix in new[] { string.Empty, "GET_", "PUT_", "POST_" })
            {
                ResponseId responseId;
                if (name.StartsWith(prefix) && System.Enum.TryParse(name.Substring(prefix.Length), out responseId)
                    && ClientCode.ResponseTypes.ContainsKey(responseId))
                {
                    return new[] { responseId };
                }
            }
            return new ResponseId[0];
        }

        private void SendPaired(RequestId requestId, uint seqNum)
        {
            foreach (ResponseId responseId in Paired(requestId))
            {
                object kept = mPlayer != null ? mPlayer.Message(responseId) : null;
                if (kept == null)
                {
                    kept = System.Activator.CreateInstance(ClientCode.ResponseTypes[responseId]);
                    var rpData = kept.GetType().GetProperty("rpData");
                    if (rpData != null)
                    {
                        rpData.SetValue(kept, new RpData { seqNum = seqNum });
                    }
                }
                Send(responseId, kept);
            }
            SendRC(seqNum);
        }
    }
}
