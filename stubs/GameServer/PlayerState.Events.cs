// Stand-in for the game server: what it keeps of a player for the event areas: the tournaments
// the realm runs as the player sees them, and his arena (the ladder he climbs, his team, fights
// and their battles).
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// The realm's tournament running as the player is made: a gathering tournament (its score
        /// rule the first of tournament_rule_gather), a week long, with one tier.
        /// </summary>
        [Kept(ResponseId.TOURNAMENT_LIST)]
        public RpTournamentList tournaments = NewTournaments();

        public int tournamentScore;

        /// <summary>
        /// The arena's ladder, rank 1 first: the robots of arena_robot by their rank ranges, then
        /// the player, who enters at the bottom; made on his first look at the arena.
        /// </summary>
        public List<string> arenaLadder;
        public RpArenaSimpleInfo arenaTimes = new RpArenaSimpleInfo { remainTimes = ARENA_DAILY_TIMES };
        public long arenaLastFightAt;
        public long arenaUpdatedAt;
        [Kept(ResponseId.ARENA_SQUAD_INFO)]
        public RpArenaMarchTeamList arenaTeam = new RpArenaMarchTeamList();
        public List<ArenaHistory> arenaHistory = new List<ArenaHistory>();
        public Dictionary<string, RpArenaFightInfo> arenaFights = new Dictionary<string, RpArenaFightInfo>();

        /// <summary>
        /// The challenges a day gives.
        /// </summary>
        public const uint ARENA_DAILY_TIMES = 5;

        private static RpTournamentList NewTournaments()
        {
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            TournamentInfo info = new TournamentInfo();
            info.id = "tournament_" + now;
            info.templateId = "gather";
            info.category = TournamentCategory.TOURNAMENT_CATEGORY_PLAYER;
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
            RpTournamentList list = new RpTournamentList();
            list.tournamentList.Add(info);
            return list;
        }
    }
}
