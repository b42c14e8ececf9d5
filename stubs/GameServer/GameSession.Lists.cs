// Stand-in for the game server: the lists the screens wait for, each from the design tables and
// the players it keeps. The quests of quest.csv the player has opened (a quest opens once the
// quest it depends on is claimed; a build quest is done once its building has the level it
// names, a game level quest once the player has cleared that level), a claim giving the quest's
// rewards and exp; the capital's offices (the players holding them) and announcement. The login sends the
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
                else if (row["quest_type"] == "game_level")
                {
                    progress = mPlayer.player.completedChapter;
                }
                if ((row["quest_type"] == "build" || row["quest_type"] == "game_level") && progress >= target)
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
            ClaimQuest(rq.id);
            Send(ResponseId.QUESTS, Quests());
        }

        [Answers(RequestId.H_POST_AUTO_CLAIME_QUESTS)]
        private void OnAutoClaimQuests(RqData rq)
        {
            RpClaimedQuests claimed = new RpClaimedQuests();
            claimed.list.AddRange(Quests().completedQuests);
            claimed.list.ForEach(ClaimQuest);
            Send(ResponseId.AUTO_CLAIMED_QUESTS, claimed);
            Send(ResponseId.QUESTS, Quests());
        }

        /// <summary>
        /// The player takes a done quest's rewards: each drop of its row (type:name:quantity) and
        /// its exp.
        /// </summary>
        private void ClaimQuest(uint id)
        {
            Dictionary<string, string> row = TableRow("quest", "quest_id", id.ToString());
            mPlayer.claimedQuests.Add(id);
            CreditAll(row["col13"]);
            AddExp(ulong.Parse(row["quest_reward_exp"]));
            Send(ResponseId.PLAYER, mPlayer.player);
        }

        /// <summary>
        /// The player gains exp, his level the highest of player_level his exp reaches; the city is
        /// sent where the level unlocks a satellite city.
        /// </summary>
        private void AddExp(ulong exp)
        {
            mPlayer.player.exp += exp;
            foreach (var level in mServer.Table("player_level"))
            {
                if (ulong.Parse(level["player_exp"]) <= mPlayer.player.exp)
                {
                    mPlayer.player.level = Math.Max(mPlayer.player.level, uint.Parse(level["level"]));
                }
            }
            if (UnlockSatelliteCities())
            {
                Send(ResponseId.CITY, mPlayer.city);
            }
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
