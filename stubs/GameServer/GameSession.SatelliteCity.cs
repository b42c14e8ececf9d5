// Stand-in for the game server: the satellite (outer) cities around a player's city, kept with the
// city (RpCity.satelliteCities, the first city first). The player's level unlocks each as it reaches
// the city's function_unlock row (secondary_city<N>): the city is there, of no type yet. Building it
// takes the food, wood and silver of its secondary_city row and gives it its type, economy or
// military, and the type's centre (secondary_economycenter, secondary_militarycenter) at level 1 on
// the city's block of city_block that lists it; the city's blocks are those from its position
// times OuterCityProxy.OUTER_CITY_SLOT_BASE, whose other buildings are built and upgraded as the
// city's are (GameSession.City). Its buildings are the city's building list. The rebuild item
// (GameSession.Items) makes a built city the other type: its buildings go, and the new type's
// centre stands at level 1.
using System;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_POST_BUILD_SATELLITE_CITY)]
        private void OnBuildSatelliteCity(RqBuildSatelliteCity rq)
        {
            if (SatelliteCityAt(rq.satelliteCityPos).satelliteCityType != SatelliteCityType.CITY_TYPE_NONE)
            {
                throw new Refusal(null, "satellite city " + rq.satelliteCityPos + " is built already");
            }
            var centre = SatelliteCentre(rq.satelliteCityPos, rq.satelliteCityType);
            Charge(TableRow("secondary_city", "secondary_city_id", rq.satelliteCityPos.ToString()), 1, false, 0);
            MakeSatelliteCity(rq.satelliteCityPos, rq.satelliteCityType, centre);
        }

        [Answers(RequestId.H_GET_SATELLITE_CITY_BUILDING_LIST)]
        private void OnSatelliteCityBuildingList(RqSatelliteCityBuildingList rq)
        {
            if (SatelliteCityAt(rq.satelliteCityPos).satelliteCityType == SatelliteCityType.CITY_TYPE_NONE)
            {
                throw new Refusal(null, "satellite city " + rq.satelliteCityPos + " is not built");
            }
            Send(ResponseId.BUILDING_LIST, mPlayer.buildings);
        }

        /// <summary>
        /// Each satellite city the player's level reaches and the city has not yet is unlocked, of
        /// no type yet; true where one was.
        /// </summary>
        [AtLogin]
        private bool UnlockSatelliteCities()
        {
            bool unlocked = false;
            foreach (var row in mServer.Table("function_unlock"))
            {
                if (row["unlock_function"] == "secondary_city" + (mPlayer.city.satelliteCities.Count + 1) && uint.Parse(row["player_level"]) <= mPlayer.player.level)
                {
                    mPlayer.city.satelliteCities.Add(new SatelliteCity { satelliteCityType = SatelliteCityType.CITY_TYPE_NONE });
                    unlocked = true;
                }
            }
            return unlocked;
        }

        /// <summary>
        /// The built satellite city the arguments name becomes of the other type they give.
        /// </summary>
        private void RebuildSatelliteCity(RebuildSatelliteCityItemArgs args)
        {
            SatelliteCityType type = SatelliteCityAt(args.satelliteCityPos).satelliteCityType;
            if (type == SatelliteCityType.CITY_TYPE_NONE || type == args.satelliteCityType)
            {
                throw new Refusal(null, "satellite city " + args.satelliteCityPos + " is " + type + ", not to be rebuilt as " + args.satelliteCityType);
            }
            MakeSatelliteCity(args.satelliteCityPos, args.satelliteCityType, SatelliteCentre(args.satelliteCityPos, args.satelliteCityType));
        }

        /// <summary>
        /// The player's satellite city at the position (from 1), refused where it is not unlocked.
        /// </summary>
        private SatelliteCity SatelliteCityAt(int pos)
        {
            if (pos < 1 || pos > mPlayer.city.satelliteCities.Count)
            {
                throw new Refusal(null, "satellite city " + pos + " is not unlocked");
            }
            return mPlayer.city.satelliteCities[pos - 1];
        }

        /// <summary>
        /// The block of the satellite city at the position that lists the type's centre, and the
        /// centre's name; refused for a type no block lists.
        /// </summary>
        private Tuple<uint, string> SatelliteCentre(int pos, SatelliteCityType type)
        {
            string centre = "secondary_" + type.ToString().Substring(type.ToString().LastIndexOf('_') + 1).ToLower() + "center";
            var block = mServer.Table("city_block").Find(row => uint.Parse(row["block"]) / OuterCityProxy.OUTER_CITY_SLOT_BASE == pos
                && Array.IndexOf(row["building"].Split(';'), centre) >= 0);
            if (block == null)
            {
                throw new Refusal(null, "satellite city " + pos + " has no block for a " + centre);
            }
            return Tuple.Create(uint.Parse(block["block"]), centre);
        }

        /// <summary>
        /// The satellite city at the position becomes of the type: its buildings go, and the type's
        /// centre stands at level 1 on its block. The city and its buildings are sent.
        /// </summary>
        private void MakeSatelliteCity(int pos, SatelliteCityType type, Tuple<uint, string> centre)
        {
            mPlayer.buildings.buildingList.RemoveAll(b => b.slot / OuterCityProxy.OUTER_CITY_SLOT_BASE == pos);
            mPlayer.buildings.buildingList.Add(new Building { id = mServer.State.NextId("building"), name = centre.Item2, slot = centre.Item1, level = 1 });
            SatelliteCityAt(pos).satelliteCityType = type;
            mServer.Log("   " + mPlayer.city.id + "'s satellite city " + pos + " is " + type + ", its " + centre.Item2 + " on block " + centre.Item1);
            Send(ResponseId.CITY, mPlayer.city);
            Send(ResponseId.BUILDING_LIST, mPlayer.buildings);
        }
    }
}
