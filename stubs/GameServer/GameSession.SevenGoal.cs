// Stand-in for the game server: the seven goals, which run the player's first days (as many as
// the level ranking's, from his start). A goal of seven_days_quest_reward opens on its day (unlock,
// the first day 1) and is reached where what it names stands: of category build, the building its
// type names at its target_value level; of category player, the player's level at it. His score is
// the goals reached; a score reward (seven_days_score_reward) is claimed once the score reaches its
// goal_step, once, while the goals run.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_SEVEN_GOAL_LIST)]
        private void OnSevenGoalList(RqData rq)
        {
            Send(ResponseId.SEVEN_GOAL_LIST, SevenGoals());
        }

        /// <summary>
        /// A score reward (its goal_step as the id) the goals reached have earned.
        /// </summary>
        [Answers(RequestId.H_SEVEN_GOAL_GET_BIG)]
        private void OnSevenGoalBig(RqSevenGoalGet rq)
        {
            RpSevenGoalList rp = SevenGoals();
            Dictionary<string, string> row = TableRow("seven_days_score_reward", "goal_step", rq.id.ToString());
            if (rp.endAt <= (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() || rp.claimed.Contains(rq.id) || rp.done.Count < rq.id)
            {
                throw new Refusal(null, rp.done.Count + " goals reached have not earned the reward of " + rq.id);
            }
            mPlayer.sevenGoalsClaimed.Add(rq.id);
            CreditAll(row["col1"]);
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.SEVEN_GOAL_LIST, SevenGoals());
        }

        /// <summary>
        /// The goals as they stand, sent with the login.
        /// </summary>
        [AtLogin]
        private RpSevenGoalList SevenGoals()
        {
            long start = mPlayer.player.createAt, day = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - start) / (24 * 3600) + 1;
            RpSevenGoalList rp = new RpSevenGoalList { endAt = (ulong)(start + PlayerState.RANK_ACTIVITY_DAYS * 24 * 3600) };
            rp.claimed.AddRange(mPlayer.sevenGoalsClaimed);
            foreach (var row in mServer.Table("seven_days_quest_reward"))
            {
                uint target = uint.Parse(row["target_value"]);
                Building building = mPlayer.buildings.buildingList.Find(b => b.name == row["type"]);
                bool reached = row["category"] == "build" ? building != null && building.level >= target : mPlayer.player.level >= target;
                if (int.Parse(row["unlock"]) <= day && reached)
                {
                    rp.done.Add(int.Parse(row["id"]));
                }
            }
            return mPlayer.sevenGoals = rp;
        }
    }
}
