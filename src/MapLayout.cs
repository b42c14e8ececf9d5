using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Where the tiles of the world map lie: pointy-topped hexagons on the ground plane (y = 0), rows
/// of constant tile y along world x, HexTileWidth apart, the rows HexTileHeight apart along world
/// z, odd rows standing half a tile to the left. Tile (x, y) therefore touches (x, y + 1) and
/// (x + 1, y + 1) above it on an even row, and (x - 1, y + 1) and (x, y + 1) on an odd one, the
/// neighbours MapProxy's even-q distance counts as one step.
/// </summary>
public class MapLayout : MonoBehaviour
{
    /// <summary>
    /// A side of a hexagon; the value is also the corner the side starts from, the side running to
    /// the next corner.
    /// </summary>
    public enum Direction
    {
        Right = 0,
        TopRight,
        TopLeft,
        Left,
        BottomLeft,
        BottomRight,
    }

    public float HexTileWidth = Mathf.Sqrt(3f);
    public float HexTileHeight = 1.5f;

    private Vector3[] mHexVertices;
    private Vector2[] mHexUvs;

    /// <summary>
    /// The six corners about the centre, corner i at -30 + 60 * i degrees from world x towards z.
    /// </summary>
    public Vector3[] HexVertices
    {
        get
        {
            BuildHex();
            return mHexVertices;
        }
    }

    public Vector2[] HexUvs
    {
        get
        {
            BuildHex();
            return mHexUvs;
        }
    }

    private void BuildHex()
    {
        if (mHexVertices != null)
        {
            return;
        }
        mHexVertices = new Vector3[6];
        mHexUvs = new Vector2[6];
        for (int i = 0; i < 6; i++)
        {
            float angle = (-30f + 60f * i) * Mathf.Deg2Rad;
            float cos = (float)System.Math.Cos(angle);
            float sin = (float)System.Math.Sin(angle);
            mHexVertices[i] = new Vector3(cos * HexTileWidth / Mathf.Sqrt(3f), 0f, sin * HexTileHeight / 1.5f);
            mHexUvs[i] = new Vector2(0.5f + 0.5f * cos, 0.5f + 0.5f * sin);
        }
    }

    /// <summary>
    /// The hexagon as four triangles over its corners, turned to face up.
    /// </summary>
    public int[] Triangles
    {
        get
        {
            return new int[] { 0, 2, 1, 0, 3, 2, 0, 4, 3, 0, 5, 4 };
        }
    }

    public static Coord Right(Coord c)
    {
        return new Coord(c.x + 1, c.y);
    }

    public static Coord TopRight(Coord c)
    {
        return new Coord((c.y & 1) == 0 ? c.x + 1 : c.x, c.y + 1);
    }

    public Vector3 HexCenter(Coord c)
    {
        return new Vector3(HexTileWidth * (c.x - 0.5f * (c.y & 1)), 0f, HexTileHeight * c.y);
    }

    public Vector2 Coord2ScreenPos(Camera camera, Coord c)
    {
        Vector3 screen = camera.WorldToScreenPoint(HexCenter(c));
        return new Vector2(screen.x, screen.y);
    }

    /// <summary>
    /// The tile under a screen point; for a point that shows no ground, the tile under the camera.
    /// </summary>
    public Coord ScreenPos2Coord(Camera camera, Vector3 screenPos)
    {
        Vector3 ground;
        ScreenPos2Ground(camera, screenPos, out ground);
        return World2Coord(ground);
    }

    /// <summary>
    /// The tile a ground point lies in: the point is read as fractional hexagon coordinates and
    /// rounded to the nearest hexagon.
    /// </summary>
    private Coord World2Coord(Vector3 pos)
    {
        float r = pos.z / HexTileHeight;
        float q = pos.x / HexTileWidth - r / 2f;
        float s = -q - r;
        int rq = Mathf.RoundToInt(q);
        int rr = Mathf.RoundToInt(r);
        int rs = Mathf.RoundToInt(s);
        float dq = Mathf.Abs(rq - q);
        float dr = Mathf.Abs(rr - r);
        float ds = Mathf.Abs(rs - s);
        if (dq > dr && dq > ds)
        {
            rq = -rr - rs;
        }
        else if (dr > ds)
        {
            rr = -rq - rs;
        }
        return new Coord(rq + (rr + (rr & 1)) / 2, rr);
    }

    /// <summary>
    /// The blocks (sub maps, in block coordinates) that the camera's view of the ground touches.
    /// </summary>
    public List<Coord> CalcVisibleSubMaps(Camera camera)
    {
        var result = new List<Coord>();
        Vector3[] corners = new Vector3[] {
            new Vector3(0f, 0f, 0f), new Vector3(camera.pixelWidth, 0f, 0f),
            new Vector3(0f, camera.pixelHeight, 0f), new Vector3(camera.pixelWidth, camera.pixelHeight, 0f) };
        int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
        for (int i = 0; i < corners.Length; i++)
        {
            Vector3 ground;
            if (!ScreenPos2Ground(camera, corners[i], out ground))
            {
                continue;
            }
            Coord c = World2Coord(ground);
            minX = Mathf.Min(minX, c.x);
            minY = Mathf.Min(minY, c.y);
            maxX = Mathf.Max(maxX, c.x);
            maxY = Mathf.Max(maxY, c.y);
        }
        if (minX > maxX)
        {
            return result;
        }
        int side = MapBlockData.TILES_PER_BLOCK_SIDE;
        int last = MapBlockData.BLOCKS_PER_ROW - 1;
        int bx0 = Mathf.Clamp(Mathf.FloorToInt((float)minX / side), 0, last);
        int bx1 = Mathf.Clamp(Mathf.FloorToInt((float)maxX / side), 0, last);
        int by0 = Mathf.Clamp(Mathf.FloorToInt((float)minY / side), 0, last);
        int by1 = Mathf.Clamp(Mathf.FloorToInt((float)maxY / side), 0, last);
        for (int by = by0; by <= by1; by++)
        {
            for (int bx = bx0; bx <= bx1; bx++)
            {
                result.Add(new Coord(bx, by));
            }
        }
        return result;
    }

    /// <summary>
    /// Where the screen point's ray meets the ground; false, with the point under the camera, when
    /// it does not.
    /// </summary>
    private static bool ScreenPos2Ground(Camera camera, Vector3 screenPos, out Vector3 ground)
    {
        Ray ray = camera.ScreenPointToRay(screenPos);
        Plane plane = new Plane(Vector3.up, Vector3.zero);
        float enter;
        if (plane.Raycast(ray, out enter))
        {
            ground = ray.GetPoint(enter);
            return true;
        }
        ground = new Vector3(ray.origin.x, 0f, ray.origin.z);
        return false;
    }
}
