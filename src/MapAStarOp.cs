using System.Collections.Generic;

/// <summary>
/// The march route between two tiles of the world map: the cheapest chain of neighbouring tiles
/// (MapLayout's hexagons) that avoids sea and mountains; a forest step costs two, any other one.
/// The end tile is always entered, whatever stands on it.
/// </summary>
public class MapAStarOp : IMapAStar
{
    private const int MAP_SIZE = 800;
    private const int FOREST_COST = 2;

    private static readonly int[,] EvenRowSteps = new int[,] { { 1, 0 }, { -1, 0 }, { 0, 1 }, { 1, 1 }, { 0, -1 }, { 1, -1 } };
    private static readonly int[,] OddRowSteps = new int[,] { { 1, 0 }, { -1, 0 }, { -1, 1 }, { 0, 1 }, { -1, -1 }, { 0, -1 } };

    private MapTileVO mTile = new MapTileVO();

    /// <summary>
    /// From src to dst, both included; empty when dst cannot be reached.
    /// </summary>
    public List<Coord> CalcPath(Coord src, Coord dst)
    {
        MapProxy map = App.ProxyMgr.MapProxy;
        int start = src.y * MAP_SIZE + src.x;
        int goal = dst.y * MAP_SIZE + dst.x;
        var cost = new Dictionary<int, int>();
        var from = new Dictionary<int, int>();
        var open = new PriorityQueue<int, int>();
        cost[start] = 0;
        open.Enqueue(start, map.GetLoopCountBetweenTwoPos(src.x, src.y, dst.x, dst.y));

        while (open.Count > 0)
        {
            int current = open.Dequeue();
            if (current == goal)
            {
                return Route(from, start, goal);
            }
            int x = current % MAP_SIZE;
            int y = current / MAP_SIZE;
            int[,] steps = (y & 1) == 0 ? EvenRowSteps : OddRowSteps;
            for (int i = 0; i < steps.GetLength(0); i++)
            {
                int nx = x + steps[i, 0];
                int ny = y + steps[i, 1];
                int next = ny * MAP_SIZE + nx;
                int stepCost = next == goal ? 1 : StepCost(map, nx, ny);
                if (stepCost < 0)
                {
                    continue;
                }
                int nextCost = cost[current] + stepCost;
                int known;
                if (cost.TryGetValue(next, out known) && known <= nextCost)
                {
                    continue;
                }
                cost[next] = nextCost;
                from[next] = current;
                open.Enqueue(next, nextCost + map.GetLoopCountBetweenTwoPos(nx, ny, dst.x, dst.y));
            }
        }
        return new List<Coord>();
    }

    /// <summary>
    /// -1 for a tile off the map or that no march crosses.
    /// </summary>
    private int StepCost(MapProxy map, int x, int y)
    {
        MapTileVO tile = map.GetTile(x, y, mTile);
        if (tile == null)
        {
            return -1;
        }
        if (tile.type != MapTileType.Block)
        {
            return 1;
        }
        if (tile.IsSlowDown())
        {
            return FOREST_COST;
        }
        return tile.blockType == MapBlockType.Empty ? 1 : -1;
    }

    private static List<Coord> Route(Dictionary<int, int> from, int start, int goal)
    {
        var route = new List<Coord>();
        int at = goal;
        route.Add(new Coord(at % MAP_SIZE, at / MAP_SIZE));
        while (at != start)
        {
            at = from[at];
            route.Add(new Coord(at % MAP_SIZE, at / MAP_SIZE));
        }
        route.Reverse();
        return route;
    }
}
