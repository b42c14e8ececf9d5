// Stand-in for the game server: the daily kingdom quests. A day offers KINGDOM_QUEST_SLOTS quests,
// each a row of daily_quest_pond (by its daily_quest_weight) of a quality of daily_quest_quality
// (by its refresh_weight) with one of that quality's rewards (by weight). An offered quest is taken
// (KINGDOM_QUESTS_TAKEN a day at most, as the client counts) and runs as a job of its quality's
// auto_finish_time seconds, after which it is done; claimed, it gives its reward and its quality's
// stars to the day's, counts for the daily activity, and a new quest is offered in its place. The
// quests still offered are drawn anew by a refresh, free while the day's free refreshes last
// (parameter daily_quest_free_refresh_times), else for the gold of daily_quest_refresh_gold. A
// star box (daily_quest_stars) is claimed once the day's stars reach it, once.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private const int KINGDOM_QUEST_SLOTS = 3;
        private const uint KINGDOM_QUESTS_TAKEN = 10;

        [Answers(RequestId.H_TAKE_DAILY_KINGDOM_QUEST)]
        private void OnTakeKingdomQuest(RqDailyKingdomQuestOperation rq)
        {
            RpDailyKingdomQuests rp = KingdomQuests();
            DailyKingdomQuest quest = KingdomQuest(rq, DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_ACCEPTED);
            if (rp.takenQty >= KINGDOM_QUESTS_TAKEN)
            {
                throw new Refusal(null, "no more kingdom quests to take today");
            }
            rp.takenQty++;
            quest.status = DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_UNFINISHED;
            long seconds = long.Parse(TableRow("daily_quest_quality", "quest_quality", quest.quality.ToString())["auto_finish_time"]);
            quest.runAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + seconds;
            quest.jobId = StartJob(JobVO.JobType.KingdomQuest, new { questId = quest.questId }, seconds, () =>
            {
                quest.status = DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_COMPLETED;
                quest.curProcess = quest.maxProcess;
            }, ResponseId.DAILY_KINGDOM_QUEST_LIST).id;
            Send(ResponseId.DAILY_KINGDOM_QUEST_LIST, rp);
        }

        [Answers(RequestId.H_CLAIM_DAILY_KINGDOM_QUEST)]
        private void OnClaimKingdomQuest(RqDailyKingdomQuestOperation rq)
        {
            RpDailyKingdomQuests rp = KingdomQuests();
            DailyKingdomQuest quest = KingdomQuest(rq, DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_COMPLETED);
            Credit(quest.reward);
            Send(ResponseId.PLAYER, mPlayer.player);
            rp.claimedQty++;
            rp.score += uint.Parse(TableRow("daily_quest_quality", "quest_quality", quest.quality.ToString())["quest_stars"]);
            rp.quests[rp.quests.IndexOf(quest)] = OfferedKingdomQuest(quest.position);
            ActivityDone("daily_quest");
            Send(ResponseId.DAILY_KINGDOM_QUEST_LIST, rp);
        }

        /// <summary>
        /// The quests still offered drawn anew: a free refresh while one is left, else a paid one
        /// (an advanced refresh, which needs a VIP level, is not offered here).
        /// </summary>
        [Answers(RequestId.H_REFRESH_DAILY_KINGDOM_QUEST)]
        private void OnRefreshKingdomQuests(RqRefreshDailyKingdomQuest rq)
        {
            RpDailyKingdomQuests rp = KingdomQuests();
            if (rq.type == DailyKingdomQuestRefreshType.DAILY_KINGDOM_QUEST_REFRESH_TYPE_FREE && rp.freeQty > 0)
            {
                rp.freeQty--;
            }
            else if (rq.type == DailyKingdomQuestRefreshType.DAILY_KINGDOM_QUEST_REFRESH_TYPE_NORMAL)
            {
                Pay(ItemType.ITEM_GOLD, ulong.Parse(Parameter("daily_quest_refresh_gold", "0")));
                Send(ResponseId.PLAYER, mPlayer.player);
            }
            else
            {
                throw new Refusal(null, "no kingdom quest refresh of type " + rq.type);
            }
            for (int i = 0; i < rp.quests.Count; i++)
            {
                if (rp.quests[i].status == DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_ACCEPTED)
                {
                    rp.quests[i] = OfferedKingdomQuest(rp.quests[i].position);
                }
            }
            Send(ResponseId.DAILY_KINGDOM_QUEST_LIST, rp);
        }

        [Answers(RequestId.H_CLAIM_DAILY_KINGDOM_QUEST_REWARD)]
        private void OnClaimKingdomQuestStars(RqClaimDailyKingdomQuestReward rq)
        {
            RpDailyKingdomQuests rp = KingdomQuests();
            ClaimBox(rp.claimedRewards, rp.score, rq.rewardId, TableRow("daily_quest_stars", "quest_stars_name", rq.rewardId), "quest_stars", "col3");
            Send(ResponseId.DAILY_KINGDOM_QUEST_LIST, rp);
        }

        /// <summary>
        /// The player's kingdom quests of today (updatedAt the day's start), sent with the login:
        /// a new day offers new quests and gives the free refreshes anew.
        /// </summary>
        [AtLogin]
        private RpDailyKingdomQuests KingdomQuests()
        {
            long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / (24 * 3600) * (24 * 3600);
            if (mPlayer.kingdomQuests == null || mPlayer.kingdomQuests.updatedAt != today)
            {
                mPlayer.kingdomQuests = new RpDailyKingdomQuests { updatedAt = today, freeQty = uint.Parse(Parameter("daily_quest_free_refresh_times", "0")) };
                for (uint position = 0; position < KINGDOM_QUEST_SLOTS; position++)
                {
                    mPlayer.kingdomQuests.quests.Add(OfferedKingdomQuest(position));
                }
            }
            return mPlayer.kingdomQuests;
        }

        /// <summary>
        /// The quest at the request's position, of the id it names, in the state asked for.
        /// </summary>
        private DailyKingdomQuest KingdomQuest(RqDailyKingdomQuestOperation rq, DailyKingdomQuestStatus status)
        {
            DailyKingdomQuest quest = KingdomQuests().quests.Find(q => q.position == rq.position && q.questId == rq.questId);
            if (quest == null || quest.status != status)
            {
                throw new Refusal(null, "kingdom quest " + rq.questId + " at " + rq.position + " is not " + status);
            }
            return quest;
        }

        /// <summary>
        /// A new quest offered at the position: its pond row, quality and reward each drawn by weight.
        /// </summary>
        private DailyKingdomQuest OfferedKingdomQuest(uint position)
        {
            Dictionary<string, string> pond = Weighted(mServer.Table("daily_quest_pond"), r => int.Parse(r["daily_quest_weight"]));
            Dictionary<string, string> quality = Weighted(mServer.Table("daily_quest_quality"), r => int.Parse(r["refresh_weight"]));
            string[] reward = Weighted(new List<string>(quality["col2"].Split(';')), r => int.Parse(r.Split(':')[2])).Split(':');
            ItemType type = (ItemType)int.Parse(reward[0]);
            return new DailyKingdomQuest { questId = pond["daily_quest_name"], position = position, quality = uint.Parse(quality["quest_quality"]),
                reward = new Reward { type = type, name = type.ToString(), num = uint.Parse(reward[1]) }, maxProcess = 1,
                status = DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_ACCEPTED };
        }

        /// <summary>
        /// One of the entries, each as likely as its weight.
        /// </summary>
        private static T Weighted<T>(List<T> entries, Func<T, int> weightOf)
        {
            int total = 0;
            entries.ForEach(e => total += weightOf(e));
            int weight = Random.Shared.Next(total);
            return entries.Find(e => (weight -= weightOf(e)) < 0);
        }
    }
}
