// Stand-in for the game server: the lists the screens wait for, each from the design tables and
// the players it keeps. The quests of quest.csv the player has opened (a quest opens once the
// quest it depends on is claimed; a build quest is done once its building has the level it
// names); the camp's and the capital's offices (the players holding them) and announcements. At
// the login, with the player's data: the quests and the border fortresses (the strongholds of the
// world map file, taken by no camp).
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The player's quests as QUESTS gives them: done and not claimed (completedQuests), and
        /// open with their progress (onGoingQuests).
        /// </summary>
        private RpQuests Quests()
        {
            RpQuests quests = new RpQuests();
            foreach (var row in mServer.Table("quest"))
            {
                uint id = uint.Parse(row["quest_id"]), dependence;
                uint.TryParse(row["quest_dependence"], out dependence);
                if (mPlayer.claimedQuests.Contains(id) || (dependence != 0 && !mPlayer.claimedQuests.Contains(dependence)))
                {
                    continue;
                }
                // The target as the quest screen reads it: param2 where set, else param1.
                uint progress = 0, target;
                if (!uint.TryParse(row["quest_target_param2"], out target) || target == 0)
                {
                    uint.TryParse(row["quest_target_param1"], out target);
                }
                if (row["quest_type"] == "build")
                {
                    Building building = mPlayer.buildings.buildingList.Find(b => b.name == row["quest_target"]);
                    progress = building != null ? building.level : 0;
                }
                if (row["quest_type"] == "build" && progress >= target)
                {
                    quests.completedQuests.Add(id);
                }
                else
                {
                    quests.onGoingQuests.Add(new RpOnGoingQuest { questId = id, completedCount = progress });
                }
            }
            return mPlayer.quests = quests;
        }

        [Answers(RequestId.H_PUT_CLAIM_QUEST)]
        private void OnClaimQuest(RqClaimQuest rq)
        {
            if (!Quests().completedQuests.Contains(rq.id))
            {
                throw new Refusal(null, "quest " + rq.id + " is not done");
            }
            mPlayer.claimedQuests.Add(rq.id);
            Send(ResponseId.QUESTS, Quests());
        }

        [Answers(RequestId.H_POST_AUTO_CLAIME_QUESTS)]
        private void OnAutoClaimQuests(RqData rq)
        {
            RpClaimedQuests claimed = new RpClaimedQuests();
            claimed.list.AddRange(Quests().completedQuests);
            mPlayer.claimedQuests.AddRange(claimed.list);
            Send(ResponseId.AUTO_CLAIMED_QUESTS, claimed);
            Send(ResponseId.QUESTS, Quests());
        }

        [Answers(RequestId.H_GET_CAMP_LEADER_SHIP_INFO)]
        private void OnCampLeadershipInfo(RqData rq)
        {
            RpCampLeaderShipInfo rp = new RpCampLeaderShipInfo();
            string announcement;
            mServer.State.announcements.TryGetValue(mPlayer.player.campType.ToString(), out announcement);
            rp.Announcement = announcement ?? string.Empty;
            foreach (PlayerState holder in mServer.State.Players())
            {
                if (holder.player.campType == mPlayer.player.campType && holder.player.campPosition != CampPosition.POSITION_MASSES)
                {
                    rp.positions.Add(new CampPositions { position = holder.player.campPosition, playerId = holder.player.id, name = holder.player.name,
                        icon = holder.player.icon, level = holder.player.level, allianceTag = string.Empty });
                }
            }
            Send(ResponseId.CAMP_LEADER_SHIP_INFO, rp);
        }

        [Answers(RequestId.H_CAMP_LEADER_SET_ANNOUNCEMENT)]
        private void OnCampAnnouncement(RqCampLeaderSetAnnouncement rq)
        {
            mServer.State.announcements[mPlayer.player.campType.ToString()] = rq.announcement;
            OnCampLeadershipInfo(rq.rqData);
        }

        [Answers(RequestId.H_CAMP_LEADER_SET_UP_POSITION)]
        private void OnCampSetUpPosition(RqCampLeaderSetUpPosition rq)
        {
            PlayerState appointed = FindPlayer(rq.pid);
            if (appointed.player.campType != mPlayer.player.campType)
            {
                throw new Refusal(null, rq.pid + " is of another camp");
            }
            appointed.player.campPosition = rq.position;
            OnCampLeadershipInfo(rq.rqData);
        }

        [Answers(RequestId.H_CAMP_LEADER_SET_DOWN_POSITION)]
        private void OnCampSetDownPosition(RqCampLeaderSetDownPosition rq)
        {
            foreach (PlayerState holder in mServer.State.Players())
            {
                if (holder.player.campType == mPlayer.player.campType && holder.player.campPosition == rq.position)
                {
                    holder.player.campPosition = CampPosition.POSITION_MASSES;
                }
            }
            OnCampLeadershipInfo(rq.rqData);
        }

        [Answers(RequestId.H_CAPITAL_LEADER_INFO)]
        private void OnCapitalLeaderInfo(RqData rq)
        {
            RpCapitalLeaderInfo rp = new RpCapitalLeaderInfo();
            string announcement;
            mServer.State.announcements.TryGetValue("capital", out announcement);
            rp.Announcement = announcement ?? string.Empty;
            foreach (PlayerState holder in mServer.State.Players())
            {
                if (holder.player.capitalPosition != CapitalPosition.CAPITAL_POSITION_MASSES)
                {
                    rp.positions.Add(new CapitalPositions { position = holder.player.capitalPosition, playerId = holder.player.id, name = holder.player.name,
                        icon = holder.player.icon, level = holder.player.level, allianceTag = string.Empty });
                }
            }
            Send(ResponseId.CAPITAL_LEADER_INFO, rp);
        }

        [Answers(RequestId.H_CAPITAL_LEADER_SET_ANNOUNCEMENT)]
        private void OnCapitalAnnouncement(RqCampLeaderSetAnnouncement rq)
        {
            mServer.State.announcements["capital"] = rq.announcement;
            OnCapitalLeaderInfo(rq.rqData);
        }

        /// <summary>
        /// The lists the login sends after the player's data (which holds the quests).
        /// </summary>
        private void SendLoginLists()
        {
            RpFrontierFortressSimpleInfo fortresses = new RpFrontierFortressSimpleInfo();
            foreach (int tile in MapTilesOfType(MapTileType.Stronghold))
            {
                int x = tile % MAP_SIDE, y = tile / MAP_SIDE;
                fortresses.simpleInfo.Add(new FrontierFortressSimple { ffPos = new FFortressPos { x = x, y = y, blockid = MapBlockData.TileCoord2BlockId(x, y) },
                    takenBy = CampType.CAMP_TYPE_NEUTRAL });
            }
            Send(ResponseId.FFORTRESS_SIMPLE_STATUS, fortresses);
        }
    }
}
