// Stand-in for the game server: what it keeps of a player's seven goals: the goals as last sent
// (sent at the login) and the score rewards he claimed.
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        [Kept(ResponseId.SEVEN_GOAL_LIST)]
        public RpSevenGoalList sevenGoals;

        public List<int> sevenGoalsClaimed = new List<int>();
    }
}
