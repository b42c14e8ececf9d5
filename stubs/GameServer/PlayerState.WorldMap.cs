// Stand-in for the game server: what it keeps of a player for the world map areas: his bookmarks,
// his march teams and the marches they are on, and the clock that moves the marches on.
using System.Collections.Generic;
using System.Threading;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        [Kept(ResponseId.BOOKMARK_LIST)]
        public RpBookmarkList bookmarks = new RpBookmarkList();

        [Kept(ResponseId.MARCH_TEAM_LIST)]
        public RpMarchTeamList marchTeams = new RpMarchTeamList();

        [Kept(ResponseId.MARCHES)]
        public RpMarches marches = new RpMarches();

        /// <summary>
        /// What a march has with it besides its MarchInfo, by march id.
        /// </summary>
        public Dictionary<string, MarchCargo> marchCargo = new Dictionary<string, MarchCargo>();

        /// <summary>
        /// Ticks while the player has marches, moving them on as their times come.
        /// </summary>
        public Timer marchClock;
    }

    /// <summary>
    /// A march's team, the seconds it takes one way, what it gathers (of what) and what it brings.
    /// </summary>
    public class MarchCargo
    {
        public MarchTeam team;
        public long travel;
        public ResourceType resource;
        public ulong gathering;
        public ulong food;
        public ulong wood;
        public ulong silver;
        public List<Reward> items = new List<Reward>();
    }
}
