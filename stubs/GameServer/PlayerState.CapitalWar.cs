// Stand-in for the game server: what it keeps of the capital war: a player's figures in the war
// under way and when his artillery fires next; and, for the realm, the war (open or when it opens
// next), each of its buildings (the capital, 0, and the six fortresses: the camp holding it and
// when it is taken, its battle log, the capital's skill), the teams garrisoned there, each
// camp's time holding the capital, the players' win streaks, and the players its leader has banned
// from the realm's chat.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// The player's figures in the capital war under way; score and rank are made when asked.
        /// </summary>
        public RpCapitalWarPlayerInfo capitalWarFigures = new RpCapitalWarPlayerInfo();
        public ulong artilleryNextUse;
    }

    /// <summary>
    /// The capital war of a realm. The first is under way from the full hour before the realm's
    /// first look at it; one ends won when a camp has held the capital for
    /// capital_occupy_cumulative_time in all, else after capital_war_last_time_limit, and the next
    /// opens on the second full hour after.
    /// </summary>
    public class CapitalWar
    {
        public RpCapitalWarEventInfo info = new RpCapitalWarEventInfo();
        public SortedDictionary<int, CapitalBuilding> buildings = new SortedDictionary<int, CapitalBuilding>();
        public long[] heldCapital = new long[4];
        public List<Garrison> garrisons = new List<Garrison>();
        public Dictionary<string, int> streaks = new Dictionary<string, int>();
        public List<string> banned = new List<string>();
        public System.Threading.Timer clock;

        private static readonly ConditionalWeakTable<ServerState, CapitalWar> sWars = new ConditionalWeakTable<ServerState, CapitalWar>();

        public static CapitalWar Of(ServerState realm)
        {
            return sWars.GetValue(realm, key =>
            {
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                CapitalWar war = new CapitalWar();
                war.Open(now - now % 3600);
                return war;
            });
        }

        /// <summary>
        /// A round opens: every building stands neutral, with no log, and no camp has held the
        /// capital yet.
        /// </summary>
        public void Open(long at)
        {
            info.isOpen = true;
            info.openAt = at;
            buildings.Clear();
            for (int id = 0; id <= 6; id++)
            {
                CapitalBuildingId bid = new CapitalBuildingId { id = id, typ = id == 0 ? CapitalBuildingType.MAIN : CapitalBuildingType.FORTRESS };
                buildings[id] = new CapitalBuilding { info = new RpCapitalBuildingInfo { bid = bid, defCamp = CampType.CAMP_TYPE_NEUTRAL,
                    skill = id == 0 ? new CapitalwarSkill { camp = CampType.CAMP_TYPE_NEUTRAL } : null } };
            }
            Array.Clear(heldCapital);
            streaks.Clear();
        }

        public CapitalBuilding Capital
        {
            get { return buildings[0]; }
        }
    }

    /// <summary>
    /// A building of the capital war: who holds it, since when, and its log, newest first.
    /// </summary>
    public class CapitalBuilding
    {
        public RpCapitalBuildingInfo info;
        public long heldSince;
        public List<CapitalWarBuildingLog> logs = new List<CapitalWarBuildingLog>();
    }
}

namespace GameServer
{
    /// <summary>
    /// A team garrisoned at a building of the capital or city war: its player, its march (there
    /// while it encamps) and since when.
    /// </summary>
    public class Garrison
    {
        public PlayerState owner;
        public MarchInfo march;
        public long since;

        public bool Stands
        {
            get { return march.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP && owner.marches.marches.Contains(march); }
        }
    }
}
