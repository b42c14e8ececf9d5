// Stand-in for the game server: the tournaments the realm runs, the same for each of its players
// (a gathering tournament of players and one of alliances, a week long from the realm's start,
// with one tier), and each player's score in each.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// The realm's tournaments, given the player at his login.
        /// </summary>
        [Kept(ResponseId.TOURNAMENT_LIST)]
        public RpTournamentList tournaments;

        /// <summary>
        /// The player's score in each tournament, by its id.
        /// </summary>
        public Dictionary<string, int> tournamentScores = new Dictionary<string, int>();

        public int TournamentScore(string tournamentId)
        {
            int score;
            tournamentScores.TryGetValue(tournamentId, out score);
            return score;
        }
    }

    public static class Tournaments
    {
        private static readonly ConditionalWeakTable<ServerState, RpTournamentList> sTournaments = new ConditionalWeakTable<ServerState, RpTournamentList>();

        /// <summary>
        /// The realm's tournaments, made with the realm.
        /// </summary>
        public static RpTournamentList Of(ServerState realm)
        {
            return sTournaments.GetValue(realm, r =>
            {
                RpTournamentList list = new RpTournamentList();
                list.tournamentList.Add(New("gather", TournamentCategory.TOURNAMENT_CATEGORY_PLAYER));
                list.tournamentList.Add(New("alliance_gather", TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE));
                return list;
            });
        }

        /// <summary>
        /// A gathering tournament (its score rule the first of tournament_rule_gather), a week long
        /// from now, with one tier.
        /// </summary>
        private static TournamentInfo New(string templateId, TournamentCategory category)
        {
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            TournamentInfo info = new TournamentInfo();
            info.id = templateId + "_" + now;
            info.templateId = templateId;
            info.category = category;
            info.openAt = now;
            info.closeAt = now + 7 * 24 * 3600;
            info.scroeRules.Add(new TournamentRules { type = TournamentRuleType.TOURNAMENT_RULE_TYPE_GATHERING, id = "1" });
            TournamentTier tier = new TournamentTier();
            TournamentScoreReword chest = new TournamentScoreReword { score = 100 };
            chest.rewards.Add(new Reward { type = ItemType.ITEM_NORMAL, name = "item_1", num = 1 });
            tier.scoreRewards.Add(chest);
            TournamentRankReword top = new TournamentRankReword { startRank = 1, endRank = 10 };
            top.rewards.Add(new Reward { type = ItemType.ITEM_NORMAL, name = "item_1", num = 5 });
            tier.rankRewards.Add(top);
            info.tierList.Add(tier);
            info.totalRankRewards.Add(top);
            return info;
        }
    }
}
