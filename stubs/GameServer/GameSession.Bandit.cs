// Stand-in for the game server: the realm's turn activities, the one-arm bandit and the fortune
// wheel. Each runs a week at a time, from Monday 0:00 UTC to the next, and is listed running at
// the login (BANDIT_LIST, FORTUNE_WHEEL_LIST: its name, the locale key part, its start and end).
// A player has the free turns of a day (the parameter <name>_free_times), which the client asks
// for; a turn uses one (with none left it is refused) and credits a draw from the activity's drop
// list (item_droplist's row of the parameter <name>_drop_id, by weight), as the lucky draw does,
// and counts for the daily activity quest of its name.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private const string BANDIT = "one_arm_bandit", FORTUNE_WHEEL = "fortune_wheel";
        private const ulong WEEK = 7 * 24 * 3600;

        [AtLogin]
        private void TurnActivities()
        {
            // 1970-01-01 was a Thursday, three days after a Monday.
            ulong start = ((ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3 * 24 * 3600) / WEEK * WEEK - 3 * 24 * 3600;
            Send(ResponseId.BANDIT_LIST, new RpBanditInfoList { name = BANDIT, startAt = start, endAt = start + WEEK });
            Send(ResponseId.FORTUNE_WHEEL_LIST, new RpFortuneWheelInfoList { name = FORTUNE_WHEEL, startAt = start, endAt = start + WEEK });
        }

        [Answers(RequestId.H_GET_BANDIT_FREELINES)]
        private void OnBanditFreeLines(object rq)
        {
            Send(ResponseId.BANDIT_FREE_LINES, new RpBanditFreeLines { freeTimes = FreeTurns(BANDIT) });
        }

        [Answers(RequestId.H_POST_DRAW_BANDIT_REWARD)]
        private void OnDrawBandit(object rq)
        {
            RpDrawBandit rp = new RpDrawBandit();
            rp.rewards.Add(Turn(BANDIT));
            Send(ResponseId.BANDIT_DRAW, rp);
            OnBanditFreeLines(rq);
        }

        [Answers(RequestId.H_GET_FORTUNE_WHEEL_FREE_TIMES)]
        private void OnFortuneWheelFreeTimes(object rq)
        {
            Send(ResponseId.FORTUNE_WHEEL_FREE_TIMES, new RpFortuneWheelFreeTimes { freeTimes = FreeTurns(FORTUNE_WHEEL) });
        }

        [Answers(RequestId.H_POST_DRAW_FORTUNE_WHEEL)]
        private void OnDrawFortuneWheel(object rq)
        {
            RpFortuneWheelDrawResultList rp = new RpFortuneWheelDrawResultList();
            rp.rewards.Add(Turn(FORTUNE_WHEEL));
            Send(ResponseId.FORTUNE_WHEEL_REWARDS_RESULT_LIST, rp);
            OnFortuneWheelFreeTimes(rq);
        }

        /// <summary>
        /// The player's free turns of the activity left today: a new day gives them anew.
        /// </summary>
        private uint FreeTurns(string activity)
        {
            return uint.Parse(Parameter(activity + "_free_times", "0")) - (uint)mPlayer.today[activity];
        }

        /// <summary>
        /// A free turn of the activity, used: what it gives, credited.
        /// </summary>
        private Reward Turn(string activity)
        {
            if (FreeTurns(activity) == 0)
            {
                throw new Refusal(null, "no free turn of " + activity + " left today");
            }
            mPlayer.today[activity]++;
            Reward reward = Drop(Parameter(activity + "_drop_id", "0"));
            Credit(reward);
            Send(ResponseId.PLAYER, mPlayer.player);
            ActivityDone(activity);
            return reward;
        }
    }
}
