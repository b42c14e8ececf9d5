// Stand-in for the game server: what it keeps of a player's city and player beside the rest: the
// auto building bought, the castle skins owned and worn, the debuff of a destroyed city, the online
// gift next due and the alliance shop's wares bought.
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// The auto building's time left (leftTime, counting from enabledTime while enabled).
        /// </summary>
        [Kept(ResponseId.AUTOBUILDING_STATUS)]
        public RpAutobuildingStatus autoBuilding;

        [Kept(ResponseId.CASLE_SKIN)]
        public RpCastleSkinList castleSkins;

        /// <summary>
        /// Where the destroyed city stood (exInfo "x,y") and how often it was destroyed (overlying).
        /// </summary>
        public RpCityDestroyDebuff destroyDebuff;

        /// <summary>
        /// The online gift next due (time, Unix seconds) and the online_gift row it comes from.
        /// </summary>
        [Kept(ResponseId.ONLINE_GIFT)]
        public RpOnlineGift onlineGift;
        public int onlineGiftRow;

        /// <summary>
        /// Each alliance shop ware's quantity bought.
        /// </summary>
        public RpAllianceWareBuyTimes allianceWares = new RpAllianceWareBuyTimes();
    }
}
