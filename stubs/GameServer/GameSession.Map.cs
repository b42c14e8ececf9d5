// Stand-in for the game server: the world map. A block it is asked for holds the cities of the
// players it keeps, and what the design tables place by region (a row's map_region is the tile
// level, its camp_region the tile camp, as the world map file mapuint16.bytes gives them): one
// resource field of each resource_tile row, one world boss of each world_boss_configuration row
// (in any region) and one treasure of each treasure row, each on a free tile of its region in the
// block, the same tile each time it is asked (where it was first placed, cities coming later).
using System;
using System.Collections.Generic;
using System.IO;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private const int MAP_SIDE = 800;

        private static byte[] sMapTiles;

        /// <summary>
        /// Each block's placed resources, bosses and treasures, by server.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ServerState, Dictionary<uint, RpMap>> sPlaced = new System.Runtime.CompilerServices.ConditionalWeakTable<ServerState, Dictionary<uint, RpMap>>();

        /// <summary>
        /// The tile word of the world map file at x, y (4 bytes a tile, little-endian, row by row).
        /// </summary>
        private uint MapTile(int x, int y)
        {
            lock (typeof(GameSession))
            {
                sMapTiles = sMapTiles ?? File.ReadAllBytes(Path.Combine(mServer.DataFolder, "mapuint16.bytes"));
            }
            return BitConverter.ToUInt32(sMapTiles, (y * MAP_SIDE + x) * 4);
        }

        [Answers(RequestId.H_GET_MAP)]
        private void OnGetMap(RqMap rq)
        {
            foreach (uint blockId in rq.blockIds)
            {
                Send(ResponseId.MAP, MapBlock(blockId));
            }
        }

        /// <summary>
        /// What stands on one tile, from its block.
        /// </summary>
        [Answers(RequestId.H_GET_MAP_TILE)]
        private void OnGetMapTile(RqMapTile rq)
        {
            RpMap block = MapBlock(MapBlockData.TileCoord2BlockId((int)rq.x, (int)rq.y));
            RpMapTile rp = new RpMapTile();
            rp.x = rq.x;
            rp.y = rq.y;
            rp.mapCity = block.mapCities.Find(city => city.x == rq.x && city.y == rq.y);
            rp.mapResource = block.mapResources.Find(resource => resource.x == rq.x && resource.y == rq.y);
            rp.mapTreasure = block.mapTreasures.Find(treasure => treasure.x == rq.x && treasure.y == rq.y);
            rp.mapAllianceTerritory = block.mapAllianceTerritories.Find(territory => territory.terr.x == rq.x && territory.terr.y == rq.y);
            rp.mapBossSummonStrongHold = block.mapBossSummonStrongHolds.Find(boss => boss.x == rq.x && boss.y == rq.y);
            Send(ResponseId.MAP_TILE, rp);
        }

        /// <summary>
        /// The treasure on the tile, dug by whom since when, as the treasure list keeps its own.
        /// </summary>
        [Answers(RequestId.H_GET_TREASURE_INFO)]
        private void OnTreasureInfo(RqTreasureInfo rq)
        {
            MapTreasure treasure = TreasureAt(rq.x, rq.y);
            if (treasure == null)
            {
                throw new Refusal(null, "no treasure at " + rq.x + "," + rq.y);
            }
            Send(ResponseId.TREASURE_INFO, new RpTreasureInfo { info = new TreasureInfo { id = treasure.id, tid = treasure.tid, x = (int)treasure.x, y = (int)treasure.y,
                createdAt = treasure.createdAt, takenAt = treasure.takenAt, playerId = treasure.pid, status = TreasureStatus.TREASURE_MINING } });
        }

        private MapTreasure TreasureAt(uint x, uint y)
        {
            return MapBlock(MapBlockData.TileCoord2BlockId((int)x, (int)y)).mapTreasures.Find(t => t.x == x && t.y == y);
        }

        private MapResource FieldAt(uint x, uint y)
        {
            return MapBlock(MapBlockData.TileCoord2BlockId((int)x, (int)y)).mapResources.Find(r => r.x == x && r.y == y);
        }

        /// <summary>
        /// The middle area's tile nearest the player's city (x * 10000 + y): a free tile of his
        /// city's camp region one level up, where no city stands, as the tutorial's move to the
        /// middle area looks for one; 0 where the map has none.
        /// </summary>
        [Answers(RequestId.H_GET_PROPER_POS)]
        private void OnProperPos(RqGetProperPos rq)
        {
            MapTileVO home = MapTileVO.TileDecodeLocal(MapTile((int)mPlayer.city.x, (int)mPlayer.city.y), new Coord((int)mPlayer.city.x, (int)mPlayer.city.y));
            proto_structs.Coord city = new proto_structs.Coord { x = mPlayer.city.x, y = mPlayer.city.y };
            RpGetProperPos rp = new RpGetProperPos();
            int best = int.MaxValue;
            for (uint y = 0; y < MAP_SIDE; y++)
            {
                for (uint x = 0; x < MAP_SIDE; x++)
                {
                    MapTileVO tile = MapTileVO.TileDecodeLocal(MapTile((int)x, (int)y), new Coord((int)x, (int)y));
                    int distance = TileDistance(city, new proto_structs.Coord { x = x, y = y });
                    if (tile.type == 0 && tile.blockType == MapBlockType.Empty && tile.camp == home.camp && tile.level == home.level + 1 && distance < best
                        && !mServer.State.Players().Exists(p => p.city.x == x && p.city.y == y))
                    {
                        best = distance;
                        rp.pos = x * 10000 + y;
                    }
                }
            }
            Send(ResponseId.PROPER_POS, rp);
        }

        private RpMap MapBlock(uint blockId)
        {
            RpMap map = new RpMap();
            map.blockId = blockId;
            map.lastUpdatedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            int side = MapBlockData.TILES_PER_BLOCK_SIDE;
            int left = (int)(blockId % MapBlockData.BLOCKS_PER_ROW) * side, top = (int)(blockId / MapBlockData.BLOCKS_PER_ROW) * side;
            map.mapCityWarBuildings.AddRange(TownTilesIn(left, top));

            // A city takes its tile and the ones beside it.
            var taken = new HashSet<int>();
            foreach (PlayerState player in mServer.State.Players())
            {
                int x = (int)player.city.x, y = (int)player.city.y;
                if (MapBlockData.TileCoord2BlockId(x, y) == blockId)
                {
                    map.mapCities.Add(MapCityOf(player));
                }
                for (int dy = -1; dy <= 1; dy++)
                {
                    for (int dx = -1; dx <= 1; dx++)
                    {
                        taken.Add((y + dy) * MAP_SIDE + x + dx);
                    }
                }
            }
            AddAllianceLands(map, taken);
            // What the tables place stays where it was first placed, as cities come.
            RpMap placed;
            Dictionary<uint, RpMap> blocks = sPlaced.GetOrCreateValue(mServer.State);
            if (blocks.TryGetValue(blockId, out placed))
            {
                map.mapResources.AddRange(placed.mapResources);
                map.mapTreasures.AddRange(placed.mapTreasures);
                foreach (MapBossPve boss in placed.mapBossPve)
                {
                    boss.currentPower = 0;
                    foreach (uint troops in BossTroops(boss))
                    {
                        boss.currentPower += (int)troops;
                    }
                    map.mapBossPve.Add(boss);
                }
                return map;
            }
            blocks[blockId] = map;

            var resources = mServer.Table("resource_tile");
            for (int i = 0; i < resources.Count; i++)
            {
                // The row's type is the one whose key (MapProxy.getMapResourceKey) names it.
                ResourceType[] types = Array.FindAll((ResourceType[])Enum.GetValues(typeof(ResourceType)),
                    candidate => MapProxy.getMapResourceKey(candidate) == resources[i]["resource_tile_name"]);
                int tile = types.Length > 0 ? PlaceInBlock(left, top, resources[i], (int)blockId * 31 + i, taken) : -1;
                if (tile >= 0)
                {
                    MapResource resource = new MapResource();
                    resource.id = "resource_" + tile;
                    resource.x = (uint)(tile % MAP_SIDE);
                    resource.y = (uint)(tile / MAP_SIDE);
                    resource.resourceType = types[0];
                    resource.resourceLevel = uint.Parse(resources[i]["resource_field_level"]);
                    resource.resourceRemain = uint.Parse(resources[i]["total_quantity"]);
                    map.mapResources.Add(resource);
                }
            }
            // A world boss of each world_boss_configuration row, its power its troops.
            var bosses = mServer.Table("world_boss_configuration");
            for (int i = 0; i < bosses.Count; i++)
            {
                int tile = PlaceInBlock(left, top, bosses[i], (int)blockId * 41 + i, taken);
                if (tile >= 0)
                {
                    MapBossPve boss = new MapBossPve { bossId = int.Parse(bosses[i]["world_boss_id"]), level = uint.Parse(bosses[i]["world_boss_level"]), x = tile % MAP_SIDE, y = tile / MAP_SIDE };
                    foreach (UnitGroupInfo group in Monsters(bosses[i]["squad"], bosses[i]["positions"]))
                    {
                        boss.allPower += (int)group.unit_qty;
                    }
                    foreach (uint troops in BossTroops(boss))
                    {
                        boss.currentPower += (int)troops;
                    }
                    map.mapBossPve.Add(boss);
                }
            }
            var treasures = mServer.Table("treasure");
            for (int i = 0; i < treasures.Count; i++)
            {
                int tile = PlaceInBlock(left, top, treasures[i], (int)blockId * 37 + i + resources.Count, taken);
                if (tile >= 0)
                {
                    MapTreasure treasure = new MapTreasure();
                    treasure.id = "treasure_" + tile;
                    treasure.x = (uint)(tile % MAP_SIDE);
                    treasure.y = (uint)(tile / MAP_SIDE);
                    treasure.tid = int.Parse(treasures[i]["treasure_id"]);
                    treasure.createdAt = map.lastUpdatedAt;
                    treasure.pid = treasure.playerName = treasure.playerIcon = treasure.allianceTag = treasure.allianceName = treasure.allianceFlag = string.Empty;
                    // Nobody digs it yet.
                    treasure.status = TreasureStatus.TREASURE_CLOSED;
                    map.mapTreasures.Add(treasure);
                }
            }
            return map;
        }

        /// <summary>
        /// A free tile of the row's region in the block (y * 800 + x as one number), picked by the
        /// seed among those the map file gives, and marked taken; -1 where the block has none.
        /// A free tile is one the map file puts nothing on (no obstacle, PvE space, capital,
        /// stronghold, super resource or town).
        /// </summary>
        private int PlaceInBlock(int left, int top, Dictionary<string, string> row, int seed, HashSet<int> taken)
        {
            // A row that names no region (a world boss) stands in any.
            string levelCell, campCell;
            int level = -1, camp = -1;
            bool anyRegion = !row.TryGetValue("map_region", out levelCell) & !row.TryGetValue("camp_region", out campCell);
            if (!anyRegion && (!int.TryParse(levelCell, out level) || !int.TryParse(campCell, out camp)))
            {
                return -1;
            }
            var free = new List<int>();
            for (int y = top; y < top + MapBlockData.TILES_PER_BLOCK_SIDE; y++)
            {
                for (int x = left; x < left + MapBlockData.TILES_PER_BLOCK_SIDE; x++)
                {
                    MapTileVO vo = MapTileVO.TileDecodeLocal(MapTile(x, y), new Coord(x, y));
                    if ((int)vo.type < (int)MapTileType.Block || vo.type == MapTileType.Camp)
                    {
                        if ((anyRegion || vo.level == level && vo.camp == camp) && !taken.Contains(y * MAP_SIDE + x))
                        {
                            free.Add(y * MAP_SIDE + x);
                        }
                    }
                }
            }
            if (free.Count == 0)
            {
                return -1;
            }
            int tile = free[(int)((uint)(seed * 2654435761u) % (uint)free.Count)];
            taken.Add(tile);
            return tile;
        }

        private static MapCity MapCityOf(PlayerState player)
        {
            MapCity city = new MapCity();
            city.id = player.city.id;
            city.playerId = player.player.id;
            city.x = player.city.x;
            city.y = player.city.y;
            city.cityName = player.city.name ?? string.Empty;
            city.playerName = player.player.name ?? string.Empty;
            city.playerPower = player.player.power;
            city.playerLevel = player.player.level;
            city.playerDesc = player.player.desc ?? string.Empty;
            city.playerIcon = player.player.icon ?? string.Empty;
            Building fortress = player.buildings.buildingList.Find(b => b.name == "fortress");
            city.cityLevel = fortress != null ? fortress.level : 0;
            city.defenseUntil = player.city.defenseUntil;
            city.allianceId = player.player.allianceId ?? string.Empty;
            city.allianceTag = city.allianceName = city.allianceFlag = string.Empty;
            city.camp = player.player.campType;
            city.cityStatus = player.city.cityStatus;
            city.maxCityDefenceVal = player.city.maxCityDefenceVal;
            city.curCityDefenceVal = player.city.curCityDefenceVal;
            return city;
        }
    }
}
