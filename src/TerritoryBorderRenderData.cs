using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The border of one alliance's territory on the near map: the tiles within the radius of its
/// territory buildings (TerritoryBuildBase), and a mesh over those of them that touch a tile
/// outside, green for the player's alliance and red for any other. MapViewLod0 keeps one for each
/// alliance in MapProxy's territory data.
/// </summary>
public class TerritoryBorderRenderData : MonoBehaviour
{
    public string allianceID;

    private HashSet<Coord> mTiles = new HashSet<Coord>();

    /// <summary>
    /// The six tiles around one: beside it on its row, and two above and two below, shifted by the
    /// row as MapLayout lays them.
    /// </summary>
    private static Coord[] Neighbours(Coord c)
    {
        int left = (c.y & 1) == 0 ? c.x : c.x - 1;
        return new Coord[] {
            new Coord(c.x - 1, c.y), new Coord(c.x + 1, c.y),
            new Coord(left, c.y + 1), new Coord(left + 1, c.y + 1),
            new Coord(left, c.y - 1), new Coord(left + 1, c.y - 1) };
    }

    public void UpdateRenderData()
    {
        mTiles.Clear();
        List<TerritoryBuildBase> builds;
        if (App.ProxyMgr.MapProxy.territoryData.territoryAllianceDataList.TryGetValue(allianceID, out builds))
        {
            foreach (TerritoryBuildBase build in builds)
            {
                mTiles.UnionWith(TerritoryBuildBase.GetCoordList(build.pos, build.radius));
            }
        }

        MapLayout layout = MapView.Current.Layout;
        Color color = App.ProxyMgr.AllianceProxy.IsSameAlliance(allianceID) ? Color.green : Color.red;
        List<Vector3> vertices = new List<Vector3>();
        List<int> triangles = new List<int>();
        List<Color> colors = new List<Color>();
        foreach (Coord c in mTiles)
        {
            bool border = false;
            foreach (Coord n in Neighbours(c))
            {
                border |= !mTiles.Contains(n);
            }
            if (!border)
            {
                continue;
            }
            int first = vertices.Count;
            foreach (Vector3 v in layout.HexVertices)
            {
                vertices.Add(layout.HexCenter(c) + v);
                colors.Add(color);
            }
            foreach (int t in layout.Triangles)
            {
                triangles.Add(first + t);
            }
        }

        MeshFilter meshFilter = gameObject.GetOrAddComponent<MeshFilter>();
        if (meshFilter.mesh == null)
        {
            meshFilter.mesh = new Mesh();
        }
        meshFilter.mesh.Clear();
        meshFilter.mesh.vertices = vertices.ToArray();
        meshFilter.mesh.triangles = triangles.ToArray();
        meshFilter.mesh.colors = colors.ToArray();
    }
}
