using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The tiles a territory shape covers, each with the colour it is drawn in.
/// </summary>
public class TerritoryRenderData
{
    public class TileInfo
    {
        public Coord pos;
        public Color color;
    }

    public List<TileInfo> renderData = new List<TileInfo>();

    public void AddOneTileInfo(Coord pos, Color color)
    {
        TileInfo tile = new TileInfo();
        tile.pos = pos;
        tile.color = color;
        renderData.Add(tile);
    }
}
