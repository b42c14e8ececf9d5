// Stand-in for the game server: what it keeps of a player's items beyond the bag: the buffs his
// items started, his mystery shop and his lucky draw ponds.
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        [Kept(ResponseId.PLAYER_ITEM_BUFF_INFO_LIST)]
        public RpPlayerItemBuffList itemBuffs = new RpPlayerItemBuffList();

        /// <summary>
        /// The mystery shop's offer and refreshes, made on the player's first look at it.
        /// </summary>
        public RpBlackMarketList blackMarket;

        [Kept(ResponseId.LUCKY_DRAW_POND_LIST)]
        public RpLuckyDrawPondInfoList luckyDrawPonds;

        /// <summary>
        /// The day (days since 1970, UTC) the lucky draw's free draws were given.
        /// </summary>
        public long luckyDrawDay;
    }
}
