// Stand-in for the game server: what it keeps of a realm's city war: each town of city_war as the
// client gets it (its holder, state, wall, the end of its protection) and the teams garrisoned at
// its tiles.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using proto_structs;

namespace GameServer
{
    public class Towns
    {
        public SortedDictionary<uint, CityWar> towns = new SortedDictionary<uint, CityWar>();
        public List<Garrison> garrisons = new List<Garrison>();

        private static readonly ConditionalWeakTable<ServerState, Towns> sTowns = new ConditionalWeakTable<ServerState, Towns>();

        public static Towns Of(ServerState realm)
        {
            return sTowns.GetOrCreateValue(realm);
        }
    }
}
