using System.Collections.Generic;
using proto_structs;

/// <summary>
/// What the server sent of the world map, block by block: the things standing on each tile, and
/// the satellites, the tiles a city covers besides its own, pointing at the city's tile.
/// </summary>
public class MapDataCache
{
    private Dictionary<uint, MapBlockData> blocks = new Dictionary<uint, MapBlockData>();
    private Dictionary<uint, Dictionary<Coord, TileData>> blockTiles = new Dictionary<uint, Dictionary<Coord, TileData>>();
    private Dictionary<Coord, Coord> satellites = new Dictionary<Coord, Coord>();

    /// <summary>
    /// The tiles a city covers besides its own, as offsets from it.
    /// </summary>
    private static readonly int[,] CityChildOffsets = new int[,] { { 0, -1 }, { 1, -1 } };

    public MapBlockData GetBlockData(uint blockId)
    {
        MapBlockData block = null;
        blocks.TryGetValue(blockId, out block);
        return block;
    }

    public TileData GetTileData(int x, int y)
    {
        Dictionary<Coord, TileData> tiles = null;
        if (!blockTiles.TryGetValue(MapBlockData.TileCoord2BlockId(x, y), out tiles))
        {
            return null;
        }
        TileData tile = null;
        tiles.TryGetValue(new Coord(x, y), out tile);
        return tile;
    }

    /// <summary>
    /// A whole block: what was known of it before is dropped.
    /// </summary>
    public void AddRawMapData(RpMap map)
    {
        Dictionary<Coord, TileData> old = null;
        if (blockTiles.TryGetValue(map.blockId, out old))
        {
            foreach (var tile in old)
            {
                ClearSatellites(tile.Key);
            }
        }
        blocks[map.blockId] = new MapBlockData(map.blockId);
        blockTiles[map.blockId] = new Dictionary<Coord, TileData>();
        AppendMapData(map);
    }

    /// <summary>
    /// What changed in a block since its last update: each thing sent takes its tile.
    /// </summary>
    public void AppendMapData(RpMap map)
    {
        MapBlockData block = GetBlockData(map.blockId);
        if (block == null)
        {
            block = new MapBlockData(map.blockId);
            blocks[map.blockId] = block;
        }
        block.LastUpdateAt = map.lastUpdatedAt;

        foreach (var city in map.mapCities)
        {
            Tile((int)city.x, (int)city.y).cityData = city;
            for (int i = 0; i < CityChildOffsets.GetLength(0); i++)
            {
                Coord child = CalculateChildCoord((int)city.x, (int)city.y, CityChildOffsets[i, 0], CityChildOffsets[i, 1]);
                SetSatelliteData(child.x, child.y, (int)city.x - child.x, (int)city.y - child.y);
            }
        }
        foreach (var resource in map.mapResources)
        {
            Tile((int)resource.x, (int)resource.y).resourceData = resource;
        }
        foreach (var treasure in map.mapTreasures)
        {
            Tile((int)treasure.x, (int)treasure.y).treasureData = treasure;
        }
        foreach (var territory in map.mapAllianceTerritories)
        {
            Tile((int)territory.terr.x, (int)territory.terr.y).allianceTerritoryData = territory;
        }
        foreach (var boss in map.mapBossSummonStrongHolds)
        {
            Tile((int)boss.x, (int)boss.y).allianceBossData = boss;
        }
        foreach (var superResource in map.mapSuperResources)
        {
            Tile((int)superResource.x, (int)superResource.y).superResourceData = superResource;
        }
        foreach (var boss in map.mapBossPve)
        {
            Tile(boss.x, boss.y).bossPveData = boss;
        }
        foreach (var capital in map.mapCapitalBuildings)
        {
            Tile((int)capital.x, (int)capital.y).capitalBuildingData = capital;
        }
        foreach (var building in map.mapCityWarBuildings)
        {
            Tile((int)building.x, (int)building.y).cityWarBuilding = building;
        }
    }

    /// <summary>
    /// The tile of the thing (x, y) is a satellite of; a tile that is no satellite is its own.
    /// </summary>
    public Coord GetSatelliteData(int x, int y)
    {
        Coord main;
        if (!satellites.TryGetValue(new Coord(x, y), out main))
        {
            main = new Coord(x, y);
        }
        return main;
    }

    /// <summary>
    /// Tile (x, y) belongs to the thing at (x + xOffset, y + yOffset).
    /// </summary>
    public void SetSatelliteData(int x, int y, int xOffset, int yOffset)
    {
        satellites[new Coord(x, y)] = new Coord(x + xOffset, y + yOffset);
    }

    /// <summary>
    /// The tile at (dx, dy) from (x, y), the offsets read as from a tile of an even row: odd rows
    /// stand half a tile to the left, so from an odd row a step to an odd row lands one further left.
    /// </summary>
    public static Coord CalculateChildCoord(int x, int y, int dx, int dy)
    {
        int childX = x + dx;
        if ((y & 1) == 1 && (dy & 1) == 1)
        {
            childX -= 1;
        }
        return new Coord(childX, y + dy);
    }

    /// <summary>
    /// A city may stand on the tile: open camp land that nothing stands on or covers.
    /// </summary>
    public static bool CheckChildTileIsEmpty(int x, int y, int dx, int dy)
    {
        Coord child = CalculateChildCoord(x, y, dx, dy);
        MapProxy map = App.ProxyMgr.MapProxy;
        MapTileVO tile = map.GetTile(child);
        if (tile == null || tile.type != MapTileType.Camp)
        {
            return false;
        }
        return map.GetTileData(child) == null && map.GetSatelliteData(child.x, child.y).Equals(child);
    }

    private TileData Tile(int x, int y)
    {
        uint blockId = MapBlockData.TileCoord2BlockId(x, y);
        Dictionary<Coord, TileData> tiles = null;
        if (!blockTiles.TryGetValue(blockId, out tiles))
        {
            tiles = new Dictionary<Coord, TileData>();
            blockTiles[blockId] = tiles;
        }
        Coord coord = new Coord(x, y);
        TileData tile = null;
        if (!tiles.TryGetValue(coord, out tile))
        {
            tile = new TileData();
            tiles[coord] = tile;
        }
        return tile;
    }

    private void ClearSatellites(Coord main)
    {
        var gone = new List<Coord>();
        foreach (var satellite in satellites)
        {
            if (satellite.Value.Equals(main))
            {
                gone.Add(satellite.Key);
            }
        }
        for (int i = 0; i < gone.Count; i++)
        {
            satellites.Remove(gone[i]);
        }
    }
}
