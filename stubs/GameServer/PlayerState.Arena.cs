// Stand-in for the game server: what it keeps of a player for the arena beyond his ladder, team
// and fights (PlayerState.Events): his arena tokens, the changes of opponents he has made, and the
// arena wares he has bought.
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        public uint arenaScore;
        public int arenaOpponentChanges;
        [Kept(ResponseId.ARENA_BUY_TIMES)]
        public RpArenaShopBuyTimes arenaWareTimes = new RpArenaShopBuyTimes();
    }
}
