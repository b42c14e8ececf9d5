// Stand-in for the game server: what it keeps of a player's items beyond the bag: the buffs his
// items started, and his mystery shop.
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
    }
}
