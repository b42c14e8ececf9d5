// Stand-in for the game server: what it keeps of a player's super PvE: the attacks he has left, in
// all and on each level, and those he has bought for each level; made at his first login.
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        [Kept(ResponseId.SUPER_PVE_LEFT_ATK_TIMES)]
        public RpLeftSuperPveAttackTimes superPveLeft;

        [Kept(ResponseId.SUPER_PVE_BOUGHT_ATK_TIMES)]
        public RpBoughtSuperPveTimes superPveBought;
    }
}
