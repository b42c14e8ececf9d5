// Stand-in for the game server: what an alliance holds on the map: its territory buildings, the
// boss it has summoned at its stronghold, the damage its members did to its bosses, the items its
// bosses dropped that wait to be shared out, and the last boss it beat.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using proto_structs;

namespace GameServer
{
    public class AllianceLands
    {
        public List<AllianceTerritory> territories = new List<AllianceTerritory>();

        /// <summary>
        /// The boss open at the alliance's stronghold, or null, and the troops it has left at each
        /// of its places (0 to 9).
        /// </summary>
        public MapBossSummonStrongHold boss;
        public uint[] bossTroops;

        /// <summary>
        /// The troops each member's marches took from the alliance's bosses, by player id.
        /// </summary>
        public Dictionary<string, ulong> damage = new Dictionary<string, ulong>();

        public List<Reward> drops = new List<Reward>();

        /// <summary>
        /// The monster id of the last boss the alliance beat, 0 before the first.
        /// </summary>
        public int beaten;

        private static readonly ConditionalWeakTable<AllianceState, AllianceLands> sLands = new ConditionalWeakTable<AllianceState, AllianceLands>();

        public static AllianceLands Of(AllianceState alliance)
        {
            return sLands.GetOrCreateValue(alliance);
        }
    }
}
