// Stand-in for the game server: what it keeps of a player for the settings: the gift codes he has
// used.
using System.Collections.Generic;

namespace GameServer
{
    public partial class PlayerState
    {
        public HashSet<string> cdkeysUsed = new HashSet<string>();
    }
}
