// Stand-in for the game server: the lists the screens wait for, each from the design tables and
// the players it keeps. The quests of quest.csv the player has opened (a quest opens once the
// quest it depends on is claimed; a build quest is done once its building has the level it
// names); the capital's offices (the players holding them) and announcement. The login sends the
// quests with the player's data.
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
    }
}
