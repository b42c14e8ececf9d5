/*
 * Keeps the last tile value object fetched from MapProxy for each coord, and defines the three map
 * LOD level numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class MapTilesCache
{
    private Dictionary<Coord, MapTileVO> _tileCache = new Dictionary<Coord, MapTileVO>();

    public MapTileVO RequestTile(Coord coord)
    {
        // Each request fetches the tile again and overwrites any cached entry for that coord.
        MapTileVO vo = App.ProxyMgr.MapProxy.GetTile(coord);
        _tileCache[coord] = vo;
        return vo;
    }

    public void DropTile(Coord coord)
    {
        // Removing a coord that is not cached does nothing.
        _tileCache.Remove(coord);
    }

    public const int kMapLod0 = 0;
    public const int kMapLod1 = 1;
    public const int kMapLod2 = 2;
}
