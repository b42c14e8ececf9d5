// Stand-in for the game server: what it keeps of a player for the event areas: his arena (the
// ladder he climbs, his team, fights and their battles), the border fortress war as he sees it and
// his score in it; and, for the realm, its camps' offices.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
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
        /// The border fortress war as the player sees it at his login (GameSession.BorderFortress.cs).
        /// </summary>
        [Kept(ResponseId.FFORTRESS_SIMPLE_STATUS)]
        public RpFrontierFortressSimpleInfo fortresses = new RpFrontierFortressSimpleInfo();

        /// <summary>
        /// The realm's capital war (GameSession.CapitalWar.cs), set at his login.
        /// </summary>
        [Kept(ResponseId.CAPITAL_WAR_EVENT_INFO)]
        public RpCapitalWarEventInfo capitalWar;

        public int fortressScore;
        public List<string> fortressRewardsClaimed = new List<string>();

        /// <summary>
        /// The challenges a day gives.
        /// </summary>
        public const uint ARENA_DAILY_TIMES = 5;
    }

    /// <summary>
    /// A camp of a realm: its offices and the players the server has seen in it (those who looked
    /// at its leadership or its war). Until its election elects a leader, the first of them leads
    /// it.
    /// </summary>
    public partial class Camp
    {
        public RpCampLeaderShipInfo offices = new RpCampLeaderShipInfo();
        public List<PlayerState> members = new List<PlayerState>();

        private static readonly ConditionalWeakTable<ServerState, Dictionary<CampType, Camp>> sCamps = new ConditionalWeakTable<ServerState, Dictionary<CampType, Camp>>();

        /// <summary>
        /// The player's camp, with him among its members.
        /// </summary>
        public static Camp Of(ServerState realm, PlayerState player)
        {
            Dictionary<CampType, Camp> camps = sCamps.GetOrCreateValue(realm);
            Camp camp;
            if (!camps.TryGetValue(player.player.campType, out camp))
            {
                camp = camps[player.player.campType] = new Camp();
            }
            if (!camp.members.Contains(player))
            {
                camp.members.Add(player);
                if (camp.offices.positions.Count == 0)
                {
                    camp.Appoint(player, CampPosition.POSITION_LEADER);
                }
            }
            return camp;
        }

        public void Appoint(PlayerState player, CampPosition position)
        {
            player.player.campPosition = position;
            offices.positions.Add(new CampPositions { position = position, playerId = player.player.id, name = player.player.name, level = player.player.level });
        }

        public PlayerState Member(string playerId)
        {
            return members.Find(member => member.player.id == playerId);
        }
    }
}
