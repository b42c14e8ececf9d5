// Stand-in for the game server: what it keeps of a player's daily activity: today's quests (each
// with how many times it was done and whether it was claimed), the reward boxes claimed and the
// score.
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        public RpActivityQuests activityQuests;
    }
}
