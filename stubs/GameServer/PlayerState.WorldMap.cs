// Stand-in for the game server: what it keeps of a player for the world map areas: his bookmarks,
// his march teams and the marches they are on, the battles they fight and his record of them, the
// PvE spaces he has raided, and the clock that moves the marches on.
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
        /// The battles the player's marches are fighting.
        /// </summary>
        [Kept(ResponseId.BATTLE_LIST)]
        public RpBattleList battles = new RpBattleList();

        /// <summary>
        /// The PvE spaces he has raided.
        /// </summary>
        [Kept(ResponseId.RAID_RECORD_LIST)]
        public RpRaidRecordList raids = new RpRaidRecordList();

        /// <summary>
        /// The battles his teams and his city have fought, won and lost, and the troops killed and
        /// lost in them, as his player info shows them.
        /// </summary>
        public RpPlayerDetailInfo battleRecord = new RpPlayerDetailInfo();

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
    /// A march's team, the seconds it takes one way, the battle it fights, what it gathers (of
    /// what) and what it brings.
    /// </summary>
    public class MarchCargo
    {
        public MarchTeam team;
        public Battle battle;
        public long travel;
        public ResourceType resource;
        public ulong gathering;
        public ulong food;
        public ulong wood;
        public ulong silver;
        public List<Reward> items = new List<Reward>();
    }
}
