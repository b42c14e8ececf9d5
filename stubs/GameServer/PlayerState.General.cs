// Stand-in for the game server: what it keeps of a player's generals beyond the general list: his
// general fragments, by kind (general_fragment_state), none for a new player.
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        [Kept(ResponseId.GENERAL_FRAGMENT_LIST)]
        public RpGeneralFragmentList generalFragments = new RpGeneralFragmentList();
    }
}
