// Stand-in for the game server: the alliance territory's answers. An officer or higher places one
// of the alliance_building table's buildings on an open tile; a member's team marches to one of his
// alliance's buildings and stays stationed there, building it where it is unfinished (it stands at
// its full endure_limit); a member dismisses his troops stationed in the alliance's strongholds (the
// teams keep their generals); a vice leader or higher removes a building, the teams stationed there
// turning home. The members are told their alliance's buildings (ALLIANCE_TERRITORY_LIST) as they
// change and at their login, the players on line the map block a building stands in.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_POST_CREATE_ALLIANCE_TERRITORY)]
        private void OnCreateAllianceTerritory(RqCreateAllianceTerritory rq)
        {
            AllianceState alliance = MyAlliance();
            NeedTitle(AllianceTitle.ALLIANCE_TITLE_OFFICER, "build the alliance's buildings");
            TableRow("alliance_building", "building_type", rq.type);
            if (!IsOpenTile((int)rq.x, (int)rq.y))
            {
                throw new Refusal(null, "the tile " + rq.x + "," + rq.y + " is not open");
            }
            AllianceTerritory territory = new AllianceTerritory { id = mServer.State.NextId("territory"), aid = alliance.info.id, type = rq.type, x = rq.x, y = rq.y,
                createdBy = mPlayer.player.id, enduranceUpdatedAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), stronghold = rq.type == "stronghold" ? new AllianceStronghold() : null };
            AllianceLands.Of(alliance).territories.Add(territory);
            SendTerritories(alliance);
            SendBlock(rq.x, rq.y);
        }

        /// <summary>
        /// A march of the team to a building of the player's alliance.
        /// </summary>
        [Answers(RequestId.H_POST_CREATE_ALLIANCE_TERRITORY_MARCH)]
        private void OnAllianceTerritoryMarch(RqMiningMarch rq)
        {
            if (!AllianceLands.Of(MyAlliance()).territories.Exists(t => t.x == rq.toX && t.y == rq.toY))
            {
                throw new Refusal(null, "no building of your alliance at " + rq.toX + "," + rq.toY);
            }
            StartMarch(rq.marchTeamId, MarchType.ALLIANCE_TERRITORY_MARCH, MarchSubType.PVP_MARCH, MarchLineModel.MARCH_LINE_REINFORCE, rq.fromX, rq.fromY, rq.toX, rq.toY);
        }

        /// <summary>
        /// The territory march at its building stays stationed there, building it where it is
        /// unfinished; false where the building is gone (the march turns home).
        /// </summary>
        private bool Station(PlayerState player, MarchInfo march, MarchCargo cargo, long now)
        {
            AllianceTerritory territory = player.alliance == null ? null : AllianceLands.Of(player.alliance).territories.Find(t => t.x == march.to.x && t.y == march.to.y);
            if (territory == null)
            {
                return false;
            }
            march.marchStatus = MarchStatus.MARCH_STATUS_ENCAMP;
            cargo.team.status = MarchTeamStatus.TEAM_REINFORCE;
            if (!territory.completed)
            {
                territory.completed = true;
                territory.endurance = int.Parse(TableRow("alliance_building", "building_type", territory.type)["endure_limit"]);
                territory.enduranceUpdatedAt = (ulong)now;
                SendBlock(territory.x, territory.y);
            }
            SendTerritories(player.alliance);
            return true;
        }

        /// <summary>
        /// The troops of the player's teams stationed in his alliance's strongholds are dismissed.
        /// </summary>
        [Answers(RequestId.H_POST_DISMISS_ALLIANCE_STRONGHOLD_UNIT)]
        private void OnDismissAllianceStrongholdUnit(RqData rq)
        {
            AllianceState alliance = MyAlliance();
            ulong dismissed = 0;
            foreach (AllianceTerritory territory in AllianceLands.Of(alliance).territories.FindAll(t => t.stronghold != null))
            {
                foreach (MarchInfo march in Stationed(mPlayer, territory))
                {
                    foreach (General general in mPlayer.marchCargo[march.id].team.generalList)
                    {
                        dismissed += general.unitQty;
                        general.unitQty = 0;
                    }
                }
            }
            if (dismissed == 0)
            {
                throw new Refusal(null, "none of your troops are in the alliance's strongholds");
            }
            SendMarches(mPlayer);
            SendTerritories(alliance);
        }

        [Answers(RequestId.H_POST_DELETE_ALLIANCE_TERRITORY)]
        private void OnDeleteAllianceTerritory(RqDeleteAllianceTerritory rq)
        {
            AllianceState alliance = MyAlliance();
            NeedTitle(AllianceTitle.ALLIANCE_TITLE_VICE_LEADER, "remove the alliance's buildings");
            AllianceLands lands = AllianceLands.Of(alliance);
            AllianceTerritory territory = lands.territories.Find(t => t.id == rq.territoryId);
            if (territory == null)
            {
                throw new Refusal(null, "no building " + rq.territoryId + " of your alliance");
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (PlayerState member in alliance.members)
            {
                foreach (MarchInfo march in Stationed(member, territory))
                {
                    SendHome(member, march, now);
                }
            }
            lands.territories.Remove(territory);
            SendTerritories(alliance);
            SendBlock(territory.x, territory.y);
        }

        [AtLogin]
        private void AllianceLandsAtLogin()
        {
            if (mPlayer.alliance != null)
            {
                Send(ResponseId.ALLIANCE_TERRITORY_LIST, Territories(mPlayer.alliance));
                Send(ResponseId.BOSS_SUMMON_STRONGHOLD_LIST, OpenBosses(AllianceLands.Of(mPlayer.alliance)));
            }
        }

        /// <summary>
        /// The player's marches stationed at the building.
        /// </summary>
        private static List<MarchInfo> Stationed(PlayerState player, AllianceTerritory territory)
        {
            return player.marches.marches.FindAll(m => m.marchType == MarchType.ALLIANCE_TERRITORY_MARCH && m.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP
                && m.to.x == territory.x && m.to.y == territory.y);
        }

        /// <summary>
        /// The alliance's buildings, each stronghold with the teams stationed in it.
        /// </summary>
        private static RpAllianceTerritoryList Territories(AllianceState alliance)
        {
            RpAllianceTerritoryList list = new RpAllianceTerritoryList();
            foreach (AllianceTerritory territory in AllianceLands.Of(alliance).territories)
            {
                if (territory.stronghold != null)
                {
                    territory.stronghold.teams.Clear();
                    foreach (PlayerState member in alliance.members)
                    {
                        territory.stronghold.teams.AddRange(Stationed(member, territory).ConvertAll(m => member.marchCargo[m.id].team));
                    }
                }
                list.territoryList.Add(territory);
            }
            return list;
        }

        private void SendTerritories(AllianceState alliance)
        {
            mServer.Push(p => p.alliance == alliance, ResponseId.ALLIANCE_TERRITORY_LIST, Territories(alliance));
        }

        /// <summary>
        /// The map block of the tile goes to the players on line.
        /// </summary>
        private void SendBlock(uint x, uint y)
        {
            mServer.Push(p => true, ResponseId.MAP, MapBlock(MapBlockData.TileCoord2BlockId((int)x, (int)y)));
        }

        /// <summary>
        /// The alliances' buildings and bosses in the block go onto its map, their tiles taken.
        /// </summary>
        private void AddAllianceLands(RpMap map, HashSet<int> taken)
        {
            foreach (AllianceState alliance in AllianceState.Of(mServer.State))
            {
                AllianceLands lands = AllianceLands.Of(alliance);
                foreach (AllianceTerritory territory in lands.territories.FindAll(t => MapBlockData.TileCoord2BlockId((int)t.x, (int)t.y) == map.blockId))
                {
                    map.mapAllianceTerritories.Add(new MapAllianceTerritory { terr = territory, allianceId = alliance.info.id, allianceTag = alliance.info.tag,
                        allianceName = alliance.info.name, allianceFlag = alliance.info.flag ?? string.Empty, campType = alliance.info.camp });
                    taken.Add((int)territory.y * MAP_SIDE + (int)territory.x);
                }
                if (lands.boss != null && MapBlockData.TileCoord2BlockId((int)lands.boss.x, (int)lands.boss.y) == map.blockId)
                {
                    map.mapBossSummonStrongHolds.Add(lands.boss);
                }
            }
        }

        /// <summary>
        /// A tile the map file leaves open with nothing on it: no city beside it, no field,
        /// treasure, boss or alliance building.
        /// </summary>
        private bool IsOpenTile(int x, int y)
        {
            if (x < 0 || y < 0 || x >= MAP_SIDE || y >= MAP_SIDE)
            {
                return false;
            }
            RpMap block = MapBlock(MapBlockData.TileCoord2BlockId(x, y));
            MapTileVO tile = MapTileVO.TileDecodeLocal(MapTile(x, y), new Coord(x, y));
            return ((int)tile.type < (int)MapTileType.Block || tile.type == MapTileType.Camp) && !block.mapResources.Exists(r => r.x == x && r.y == y)
                && !block.mapTreasures.Exists(t => t.x == x && t.y == y) && !block.mapBossPve.Exists(b => b.x == x && b.y == y)
                && !block.mapAllianceTerritories.Exists(t => t.terr.x == x && t.terr.y == y) && !block.mapBossSummonStrongHolds.Exists(b => b.x == x && b.y == y)
                && !mServer.State.Players().Exists(p => Math.Abs((int)p.city.x - x) <= 1 && Math.Abs((int)p.city.y - y) <= 1);
        }

        /// <summary>
        /// The player's title is the one given or higher, as the client's table of rights
        /// (AllianceProxy) has it.
        /// </summary>
        private void NeedTitle(AllianceTitle lowest, string what)
        {
            AllianceTitle title = mPlayer.player.allianceTitle;
            if (title == AllianceTitle.ALLIANCE_TITLE_NONE || title > lowest)
            {
                throw new Refusal(null, "only a " + lowest + " or higher may " + what);
            }
        }
    }
}
