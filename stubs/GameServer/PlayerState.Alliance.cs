// Stand-in for the game server: the alliances it keeps, one list a server, and the alliance each
// player belongs to.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// The alliance the player belongs to, or null.
        /// </summary>
        public AllianceState alliance;

        /// <summary>
        /// The alliance's info, sent at the login of a member; null outside an alliance.
        /// </summary>
        [Kept(ResponseId.ALLIANCE_INFO)]
        public RpAllianceInfo allianceInfo;
    }

    /// <summary>
    /// An alliance: the info the client gets for it, its members (the leader first) and the players
    /// asking to join it, each with the time they asked.
    /// </summary>
    public class AllianceState
    {
        public AllianceInfo info;
        public List<PlayerState> members = new List<PlayerState>();
        public Dictionary<PlayerState, ulong> applications = new Dictionary<PlayerState, ulong>();

        private static readonly ConditionalWeakTable<ServerState, List<AllianceState>> sAlliances = new ConditionalWeakTable<ServerState, List<AllianceState>>();

        /// <summary>
        /// The alliances of a server, in the order they were founded.
        /// </summary>
        public static List<AllianceState> Of(ServerState state)
        {
            return sAlliances.GetOrCreateValue(state);
        }
    }
}
