// Stand-in for the game server: what it keeps of a player for the world map areas: his bookmarks.
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        [Kept(ResponseId.BOOKMARK_LIST)]
        public RpBookmarkList bookmarks = new RpBookmarkList();

        /// <summary>
        /// The number of bookmarks the player has made, which names the next one.
        /// </summary>
        public int bookmarksMade;
    }
}
