// Stand-in for the game server: the alliances it keeps, one list a server, the alliance each
// player belongs to, and the help the members give one another's jobs.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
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

        /// <summary>
        /// The help count the player was last told (the jobs of the other members he may help
        /// with), sent at the login of a member; null outside an alliance.
        /// </summary>
        [Kept(ResponseId.ALLIANCE_HELP)]
        public RpAllianceHelp allianceHelp;
    }

    /// <summary>
    /// An alliance: the info the client gets for it, its members (the leader first), the players
    /// asking to join it, each with the time they asked, and the clock that tells its members their
    /// help counts as they change.
    /// </summary>
    public class AllianceState
    {
        public AllianceInfo info;
        public List<PlayerState> members = new List<PlayerState>();
        public Dictionary<PlayerState, ulong> applications = new Dictionary<PlayerState, ulong>();
        public Timer helpClock;

        private static readonly ConditionalWeakTable<ServerState, List<AllianceState>> sAlliances = new ConditionalWeakTable<ServerState, List<AllianceState>>();

        /// <summary>
        /// The members who have helped with each running job, gone with the job.
        /// </summary>
        public static readonly ConditionalWeakTable<Job, List<PlayerState>> sHelpers = new ConditionalWeakTable<Job, List<PlayerState>>();

        /// <summary>
        /// The alliances of a server, in the order they were founded.
        /// </summary>
        public static List<AllianceState> Of(ServerState state)
        {
            return sAlliances.GetOrCreateValue(state);
        }
    }
}
