// Stand-in for the game server: what it keeps of a player's activities, each sent at the login:
// the first recharge (nothing recharged, no tier taken), the open server's level ranking (its
// week from the player's start), the growth fund (not activated), the login days counted for
// the login reward, and whether he took the rating's reward.
using System;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// The days of a ranking activity from the player's start.
        /// </summary>
        public const long RANK_ACTIVITY_DAYS = 7;

        [Kept(ResponseId.PAYMENT_STATUS)]
        public RpPaymentStatus paymentStatus = new RpPaymentStatus { frStatus = new FirstRechargeStatus() };

        [Kept(ResponseId.RK_ACTIVITY_SHOW)]
        public RpRkActivityShow rankActivities = NewRankActivities();

        [Kept(ResponseId.GROWTH_FUND_QUEST)]
        public RpGrowthFundQuest growthFund = new RpGrowthFundQuest();

        /// <summary>
        /// The day (days since 1970, UTC) the login reward last counted.
        /// </summary>
        public long loginRewardDay;

        /// <summary>
        /// Whether the player has taken the rating's reward.
        /// </summary>
        public bool rated;

        private static RpRkActivityShow NewRankActivities()
        {
            RpRkActivityShow show = new RpRkActivityShow();
            show.info.Add(new RankActivityInfo { typ = RankActivityType.PlayerLevel,
                endat = (ulong)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() + RANK_ACTIVITY_DAYS * 24 * 3600) });
            return show;
        }
    }
}
