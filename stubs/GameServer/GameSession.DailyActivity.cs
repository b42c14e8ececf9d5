// Stand-in for the game server: the daily activity. Its quests are the rows of dailyactivity_quest
// the player's level unlocks (unlock_player_level), each done each time the player does what it
// names (a turn of the one-arm bandit or the fortune wheel, a draw at the trade port, a kingdom
// quest claimed) up to its dailyactivity_maxcount times, then claimed: the claim adds its
// dailyactivity_score to the day's score and gives its rewards. A reward box (dailyactivity_reward)
// is claimed once the score reaches its need, once. A new day (UTC) starts it all anew.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_GET_ACTIVITY_QUEST_LIST)]
        private void OnActivityQuestList(RqData rq)
        {
            Send(ResponseId.ACTIVITY_QUESTS, ActivityQuests());
        }

        /// <summary>
        /// A quest done as many times as it counts (its name as the rewardId, as the Lua layer sends
        /// it): its score and rewards.
        /// </summary>
        [Answers(RequestId.H_CLAIM_EACH_ACTIVITY_QUEST)]
        private void OnClaimActivityQuest(RqClaimActivityQuest rq)
        {
            RpActivityQuests rp = ActivityQuests();
            ActivityQuest quest = rp.quests.Find(q => q.name == rq.rewardId);
            if (quest == null || quest.claimState != ClaimButtonStatus.CanClaim)
            {
                throw new Refusal(null, "daily activity quest " + rq.rewardId + " is not done");
            }
            Dictionary<string, string> row = TableRow("dailyactivity_quest", "dailyactivity_name", quest.name);
            quest.claimState = ClaimButtonStatus.HasClaim;
            rp.score += int.Parse(row["dailyactivity_score"]);
            CreditAll(row["col7"]);
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.ACTIVITY_QUESTS, rp);
        }

        /// <summary>
        /// A reward box whose score the day's score has reached, not yet claimed.
        /// </summary>
        [Answers(RequestId.H_PUT_CLAIM_ACTIVITY_QUEST)]
        private void OnClaimActivityReward(RqClaimActivityQuest rq)
        {
            RpActivityQuests rp = ActivityQuests();
            ClaimBox(rp.claimed, rp.score, rq.rewardId, TableRow("dailyactivity_reward", "dailyactivity_reward_name", rq.rewardId), "need_dailyactivity_score", "col3");
            Send(ResponseId.ACTIVITY_QUESTS, rp);
        }

        /// <summary>
        /// The player has done once more what the daily activity quest of that name counts.
        /// </summary>
        private void ActivityDone(string name)
        {
            RpActivityQuests rp = ActivityQuests();
            ActivityQuest quest = rp.quests.Find(q => q.name == name);
            if (quest == null || quest.claimState != ClaimButtonStatus.CantClaim)
            {
                return;
            }
            quest.count++;
            if (quest.count >= uint.Parse(TableRow("dailyactivity_quest", "dailyactivity_name", name)["dailyactivity_maxcount"]))
            {
                quest.claimState = ClaimButtonStatus.CanClaim;
            }
            Send(ResponseId.ACTIVITY_QUESTS, rp);
        }

        /// <summary>
        /// Today's daily activity (its updatedAt the day's start), with each quest the player's
        /// level has unlocked.
        /// </summary>
        private RpActivityQuests ActivityQuests()
        {
            long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / (24 * 3600) * (24 * 3600);
            if (mPlayer.activityQuests == null || mPlayer.activityQuests.updatedAt != today)
            {
                mPlayer.activityQuests = new RpActivityQuests { updatedAt = today };
            }
            foreach (var row in mServer.Table("dailyactivity_quest"))
            {
                string name = row["dailyactivity_name"];
                if (mPlayer.player.level >= uint.Parse(row["unlock_player_level"]) && !mPlayer.activityQuests.quests.Exists(q => q.name == name))
                {
                    mPlayer.activityQuests.quests.Add(new ActivityQuest { name = name, claimState = ClaimButtonStatus.CantClaim });
                }
            }
            return mPlayer.activityQuests;
        }

        /// <summary>
        /// A box (its table row) whose need the score has reached, not yet claimed: its rewards.
        /// </summary>
        private void ClaimBox(List<string> claimed, long score, string name, Dictionary<string, string> row, string need, string rewards)
        {
            if (claimed.Contains(name) || score < long.Parse(row[need]))
            {
                throw new Refusal(null, "a score of " + score + " has not earned " + name);
            }
            claimed.Add(name);
            CreditAll(row[rewards]);
            Send(ResponseId.PLAYER, mPlayer.player);
        }
    }
}
