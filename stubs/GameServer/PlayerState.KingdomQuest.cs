// Stand-in for the game server: what it keeps of a player's daily kingdom quests: today's quests
// (offered, taken, done), how many he took and claimed, his stars, free refreshes and the star
// boxes claimed; sent at the login and at the end of a quest's job.
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        [Kept(ResponseId.DAILY_KINGDOM_QUEST_LIST)]
        public RpDailyKingdomQuests kingdomQuests;
    }
}
