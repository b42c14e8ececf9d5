// Stand-in for the game server: what it keeps of a player's turn activities (the one-arm bandit,
// the fortune wheel): the free turns left of a day, by activity.
using System.Collections.Generic;

namespace GameServer
{
    public partial class PlayerState
    {
        public class FreeTurns
        {
            /// <summary>
            /// The day (days since 1970, UTC) the free turns were given.
            /// </summary>
            public long day;
            public uint freeTimes;
        }

        public Dictionary<string, FreeTurns> freeTurns = new Dictionary<string, FreeTurns>();
    }
}
