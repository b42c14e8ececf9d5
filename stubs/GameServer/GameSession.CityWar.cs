// Stand-in for the game server: the city war (PlayerState.CityWar.cs keeps it): its towns, a row
// of city_war each, standing on their tiles of the world map file. A town's tiles come with the map
// and the alliance holding it; a town tells its state, its wall (city_defense) and the end of its
// protection; the towns are listed, all, and the player's alliance's at his login. A member of an
// alliance marches a team to a town's tile: at a town no other alliance holds, or once the team
// has beaten its garrison one by one (the side with more troops winning, as
// GameSession.WorldMap.cs fights), it garrisons there, and a town so taken is his alliance's (up to
// its level's city_amount), protected from other alliances for city_war_protect_time. The
// alliance's leader yields a town it holds: its garrisons go home. The alliances concerned are told
// each change, and every player the town's map.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The realm's towns, a protection past ended.
        /// </summary>
        private Towns TownsNow()
        {
            Towns towns = Towns.Of(mServer.State);
            if (towns.towns.Count == 0)
            {
                foreach (Dictionary<string, string> row in mServer.Table("city_war"))
                {
                    uint id = uint.Parse(row["city_war_id"]);
                    towns.towns[id] = new CityWar { cityId = id, wallLife = long.Parse(row["city_defense"]), state = CityWarState.OCCUPY, camp = CampType.CAMP_TYPE_NEUTRAL,
                        allianceId = string.Empty, allianceIcon = string.Empty, allianceTag = string.Empty, allianceName = string.Empty };
                }
            }
            towns.garrisons.RemoveAll(g => !g.Stands);
            foreach (CityWar town in towns.towns.Values)
            {
                if (town.state == CityWarState.PROTECT && town.endAt <= DateTimeOffset.UtcNow.ToUnixTimeSeconds())
                {
                    town.state = CityWarState.OCCUPY;
                }
            }
            return towns;
        }

        private CityWar Town(uint id)
        {
            CityWar town;
            if (!TownsNow().towns.TryGetValue(id, out town))
            {
                throw new Refusal(null, "no town " + id);
            }
            return town;
        }

        /// <summary>
        /// The town whose tile this is (a unit's or one beside), and its index there (0 beside); null
        /// off the towns.
        /// </summary>
        private CityWar TownAt(uint x, uint y, out int index)
        {
            MapTileVO vo = MapTileVO.TileDecodeLocal(MapTile((int)x, (int)y), new Coord((int)x, (int)y));
            index = vo.type == MapTileType.TownUnit ? vo.index : 0;
            if (vo.type != MapTileType.TownUnit && vo.type != MapTileType.TownAttachment)
            {
                return null;
            }
            Coord main = CityWarProxy.GetTownMainCoord(vo);
            Dictionary<string, string> row = mServer.Table("city_war").Find(r => r["x_coordinate"] == main.x.ToString() && r["y_coordinate"] == main.y.ToString());
            return row == null ? null : Town(uint.Parse(row["city_war_id"]));
        }

        /// <summary>
        /// The town's unit tiles (within its type's reach of its centre), by index.
        /// </summary>
        private Dictionary<int, proto_structs.Coord> TownUnits(CityWar town)
        {
            Dictionary<string, string> row = TableRow("city_war", "city_war_id", town.cityId.ToString());
            int cx = int.Parse(row["x_coordinate"]), cy = int.Parse(row["y_coordinate"]);
            var units = new Dictionary<int, proto_structs.Coord>();
            for (int y = cy - 3; y <= cy + 3; y++)
            {
                for (int x = cx - 3; x <= cx + 3; x++)
                {
                    int index;
                    if (TownAt((uint)x, (uint)y, out index) == town && index > 0)
                    {
                        units[index] = new proto_structs.Coord { x = (uint)x, y = (uint)y };
                    }
                }
            }
            return units;
        }

        private List<Garrison> TownGarrison(proto_structs.Coord tile)
        {
            return TownsNow().garrisons.FindAll(g => g.Stands && g.march.to.x == tile.x && g.march.to.y == tile.y);
        }

        /// <summary>
        /// The town units standing in a block of the map, each with its town's holder.
        /// </summary>
        private List<MapCityWarBuilding> TownTilesIn(int left, int top)
        {
            var tiles = new List<MapCityWarBuilding>();
            for (int y = top; y < top + MapBlockData.TILES_PER_BLOCK_SIDE; y++)
            {
                for (int x = left; x < left + MapBlockData.TILES_PER_BLOCK_SIDE; x++)
                {
                    int index;
                    CityWar town = TownAt((uint)x, (uint)y, out index);
                    if (town != null && index > 0)
                    {
                        tiles.Add(new MapCityWarBuilding { x = (uint)x, y = (uint)y, cityid = new CityWarId { bId = (int)town.cityId, sId = index }, state = town.state,
                            leftTime = town.endAt, allianceId = town.allianceId, allianceTag = town.allianceTag, allianceName = town.allianceName, allianceFlag = town.allianceIcon,
                            buildingAid = town.allianceId, defTeamNum = (uint)TownGarrison(new proto_structs.Coord { x = (uint)x, y = (uint)y }).Count, wallHp = (uint)town.wallLife });
                    }
                }
            }
            return tiles;
        }

        private List<CityWar> AllianceTowns(AllianceState alliance)
        {
            var held = new List<CityWar>();
            foreach (CityWar town in TownsNow().towns.Values)
            {
                if (alliance != null && town.allianceId == alliance.info.id)
                {
                    held.Add(town);
                }
            }
            return held;
        }

        [AtLogin]
        private void SendAllianceTowns()
        {
            if (mPlayer.alliance != null)
            {
                RpCityWarLists rp = new RpCityWarLists();
                rp.cityList.AddRange(AllianceTowns(mPlayer.alliance));
                Send(ResponseId.CITY_WAR_LISTS_BY_ALLIANCE, rp);
            }
        }

        /// <summary>
        /// The town's state, wall and protection, and each of its units with its garrison.
        /// </summary>
        [Answers(RequestId.H_GET_CITY_WAR_INFO)]
        private void OnCityWarInfo(RqWithDrawCityWar rq)
        {
            CityWar town = Town(rq.cId);
            RpGetCityWarInfo rp = new RpGetCityWarInfo { id = town.cityId, wallLife = town.wallLife, state = town.state, leftTime = town.endAt };
            foreach (KeyValuePair<int, proto_structs.Coord> unit in TownUnits(town))
            {
                CityWarBuilding building = new CityWarBuilding { buildingId = (uint)unit.Key, allianceId = town.allianceId, defAllianceName = town.allianceName, defAllianceTag = town.allianceTag };
                foreach (Garrison garrison in TownGarrison(unit.Value))
                {
                    MarchTeam team = garrison.owner.marchCargo[garrison.march.id].team;
                    building.units.Add(new CityWarUnit { name = garrison.owner.player.name, power = (long)TroopCount(TeamTroops(garrison.owner, team)), position = team.position });
                }
                rp.buildingInfo.Add(building);
            }
            Send(ResponseId.CITY_WAR_INFO, rp);
        }

        [Answers(RequestId.H_GET_CITY_WAR_LISTS)]
        private void OnCityWarLists(RqData rq)
        {
            RpCityWarLists rp = new RpCityWarLists();
            rp.cityList.AddRange(TownsNow().towns.Values);
            Send(ResponseId.CITY_WAR_LISTS, rp);
        }

        /// <summary>
        /// A member's team marches to a unit of a town his alliance holds or may take.
        /// </summary>
        [Answers(RequestId.H_PUT_CREATE_CITYWAR_TILE_MARCH)]
        private void OnCityWarMarch(RqCityWarBuildingMarch rq)
        {
            CityWar town = Town((uint)rq.cityWarId.bId);
            proto_structs.Coord tile;
            bool ours = mPlayer.alliance != null && town.allianceId == mPlayer.alliance.info.id;
            if (mPlayer.alliance == null || !TownUnits(town).TryGetValue(rq.cityWarId.sId, out tile))
            {
                throw new Refusal(null, "a town's unit is marched on in an alliance");
            }
            if (!ours && (town.state == CityWarState.PROTECT || AllianceTowns(mPlayer.alliance).Count >= int.Parse(TableRow("alliance", "alliance_level", mPlayer.alliance.info.level.ToString())["city_amount"])))
            {
                throw new Refusal(null, "the town is protected, or the alliance holds all the towns its level allows");
            }
            StartMarch(rq.marchTeamId, MarchType.CITY_WAR_MARCH, MarchSubType.PVP_MARCH, MarchLineModel.MARCH_LINE_ATTACK_MARCHING, rq.fromX, rq.fromY, tile.x, tile.y);
        }

        /// <summary>
        /// A city war march arrives: it beats the garrison of another alliance's town one by one and
        /// takes it, and garrisons there (true); else it goes home.
        /// </summary>
        private bool GarrisonTown(PlayerState player, MarchInfo march, MarchCargo cargo, long now)
        {
            int index;
            CityWar town = TownAt(march.to.x, march.to.y, out index);
            if (town == null || player.alliance == null)
            {
                return false;
            }
            string before = town.allianceId;
            if (before != player.alliance.info.id)
            {
                foreach (Garrison defender in TownGarrison(march.to))
                {
                    Battle battle = new Battle { attacker = TeamTroops(player, cargo.team), defender = TeamTroops(defender.owner, defender.owner.marchCargo[defender.march.id].team) };
                    if (Outcome(battle).winner_faction_id != 0)
                    {
                        return false;
                    }
                    SendHome(defender.owner, defender.march, now);
                }
                AllianceInfo alliance = player.alliance.info;
                town.allianceId = alliance.id;
                town.allianceName = alliance.name;
                town.allianceTag = alliance.tag;
                town.allianceIcon = alliance.flag ?? string.Empty;
                town.camp = player.player.campType;
                town.state = CityWarState.PROTECT;
                town.endAt = now + long.Parse(Parameter("city_war_protect_time"));
            }
            march.marchStatus = MarchStatus.MARCH_STATUS_ENCAMP;
            cargo.team.status = MarchTeamStatus.TEAM_REINFORCE;
            TownsNow().garrisons.Add(new Garrison { owner = player, march = march, since = now });
            TellTown(town, before);
            return true;
        }

        /// <summary>
        /// The town's change, to the members of the alliance holding it and of the one that did,
        /// and its map blocks to all.
        /// </summary>
        private void TellTown(CityWar town, string before)
        {
            mServer.Push(p => p.alliance != null && (p.alliance.info.id == town.allianceId || p.alliance.info.id == before), ResponseId.UPDATE_CITY_WAR_INFO, new RpUpdateCityWar { cityWar = town });
            foreach (proto_structs.Coord tile in TownUnits(town).Values)
            {
                SendBlock(tile.x, tile.y);
            }
        }

        /// <summary>
        /// The leader of the alliance holding the town yields it: it stands free, its garrisons going
        /// home.
        /// </summary>
        [Answers(RequestId.H_WITH_DRAW_CITY_WAR)]
        private void OnWithdrawCityWar(RqWithDrawCityWar rq)
        {
            CityWar town = Town(rq.cId);
            if (mPlayer.alliance == null || town.allianceId != mPlayer.alliance.info.id || mPlayer.player.allianceTitle != AllianceTitle.ALLIANCE_TITLE_LEADER)
            {
                throw new Refusal(null, "only the leader of the alliance holding the town yields it");
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (proto_structs.Coord tile in TownUnits(town).Values)
            {
                foreach (Garrison garrison in TownGarrison(tile))
                {
                    SendHome(garrison.owner, garrison.march, now);
                }
            }
            string before = town.allianceId;
            town.allianceId = town.allianceName = town.allianceTag = town.allianceIcon = string.Empty;
            town.camp = CampType.CAMP_TYPE_NEUTRAL;
            town.state = CityWarState.OCCUPY;
            town.endAt = 0;
            TellTown(town, before);
        }
    }
}
