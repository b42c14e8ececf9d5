using System.Collections.Generic;
using proto_structs;

/// <summary>
/// A building that holds territory on the world map (an alliance's territory building, or a town
/// taken in the city war): whose it is, where it stands and how far round it its territory
/// reaches, in tiles.
/// </summary>
public class TerritoryBuildBase
{
    public string allianceID;
    public string allianceFlag;
    public string type;
    public bool complete;
    public CampType campType;
    public Coord pos;
    public int radius;

    /// <summary>
    /// The tiles within radius steps of the centre; none for a negative radius.
    /// </summary>
    public static HashSet<Coord> GetCoordList(Coord center, int radius)
    {
        var result = new HashSet<Coord>();
        MapProxy map = App.ProxyMgr.MapProxy;
        for (int y = center.y - radius; y <= center.y + radius; y++)
        {
            for (int x = center.x - radius - 1; x <= center.x + radius + 1; x++)
            {
                if (map.GetLoopCountBetweenTwoPos(center.x, center.y, x, y) <= radius)
                {
                    result.Add(new Coord(x, y));
                }
            }
        }
        return result;
    }
}
