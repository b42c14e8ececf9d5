// Stand-in for the game server: what it keeps of the realm's border fortress war: when its first
// round began, and for each fortress its holder since when, its last fight, its log and the fights
// won in a row by each team stationed there.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using proto_structs;

namespace GameServer
{
    public class FortressWar
    {
        private static readonly ConditionalWeakTable<ServerState, FortressWar> sWars = new ConditionalWeakTable<ServerState, FortressWar>();

        public long firstRound = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        public Dictionary<string, FortressHold> holds = new Dictionary<string, FortressHold>();

        public static FortressWar Of(ServerState realm)
        {
            return sWars.GetValue(realm, r => new FortressWar());
        }

        /// <summary>
        /// Rounds and pauses take turns, an hour each, from the first round: whether one is under
        /// way now, and when it ends (else when the next begins).
        /// </summary>
        public bool InRound(long now, out long until)
        {
            long hours = (now - firstRound) / 3600;
            until = firstRound + (hours + 1) * 3600;
            return hours % 2 == 0;
        }

        public FortressHold Hold(string tileId)
        {
            FortressHold hold;
            if (!holds.TryGetValue(tileId, out hold))
            {
                hold = holds[tileId] = new FortressHold();
            }
            return hold;
        }
    }

    public class FortressHold
    {
        public CampType holder = CampType.CAMP_TYPE_NEUTRAL;
        public long takenAt;
        public long lastMatchAt;
        /// <summary>
        /// The newest first.
        /// </summary>
        public List<FFortressLog> logs = new List<FFortressLog>();
        public Dictionary<string, int> wins = new Dictionary<string, int>();
    }
}
