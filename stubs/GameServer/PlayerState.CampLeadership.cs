// Stand-in for the game server: what a camp keeps of its leadership beyond its offices: its
// election (the round, the phase running and when it ends, the round's candidates with their
// votes and whom each player voted for, and the last round's), its diary, the skills its offices
// have used and the uses of the day, and the players its leader has banned from its chat.
using System.Collections.Generic;
using proto_structs;

namespace GameServer
{
    public partial class Camp
    {
        /// <summary>
        /// The election's round (0 before its first; the next one's while it prepares) and phase, the
        /// phase's end (seconds since 1970).
        /// </summary>
        public uint round;
        public CampLeaderShipStatus phase = CampLeaderShipStatus.WAITING;
        public long phaseEnd;
        public List<CampCandidate> candidates = new List<CampCandidate>();
        public Dictionary<string, string> votes = new Dictionary<string, string>();

        /// <summary>
        /// The last round's candidates and whom each player voted for in it.
        /// </summary>
        public uint priorRound;
        public List<CampCandidate> priorCandidates = new List<CampCandidate>();
        public Dictionary<string, string> priorVotes = new Dictionary<string, string>();

        /// <summary>
        /// The diary, oldest first.
        /// </summary>
        public List<CampDiary> diary = new List<CampDiary>();

        /// <summary>
        /// The skills used, by id, and the uses of the day.
        /// </summary>
        public Dictionary<int, CampSkill> skills = new Dictionary<int, CampSkill>();
        public DailyCounts today = new DailyCounts();

        /// <summary>
        /// The ids of the players banned from the camp's chat until its next leader.
        /// </summary>
        public HashSet<string> banned = new HashSet<string>();

        /// <summary>
        /// The camp of that type where the server has seen one, without taking anyone in; else null.
        /// </summary>
        public static Camp Seen(ServerState realm, CampType type)
        {
            Camp camp;
            sCamps.GetOrCreateValue(realm).TryGetValue(type, out camp);
            return camp;
        }
    }
}
