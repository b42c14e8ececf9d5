// Stand-in for the game server: what it keeps of a player's trade port beside his free draws (in
// his RpPlayer): the draws he paid for today.
namespace GameServer
{
    public partial class PlayerState
    {
        public uint tradePortDraws;
    }
}
