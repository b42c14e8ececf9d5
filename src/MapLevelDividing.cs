/*
 * Builds a mesh of translucent vertical strips along hex edges where neighbouring tiles differ.
 * Init calls CreateMesh, which uses LevelDividingCoords to find the dividing edges in the
 * xMin/yMin window. Append turns each edge into a four-vertex quad, and CreateMesh then indexes
 * two triangles per quad. Coordinates are stored relative to the window origin before HexCenter
 * places them.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapLevelDividing : MonoBehaviour
{
	public MapLayout layout;

	/// <summary>
	/// Window in map coordinates to scan for edges; with the -1 defaults the loops run zero times
	/// and the mesh is empty.
	/// </summary>
	public int xMin = -1; 
	public int width = -1;
	public int yMin = -1;
	public int height = -1;

	public Vector3 offset = Vector3.zero;


	/// <summary>
	/// One instance per lookup role, passed to GetTile for the center, right and top-right tiles of
	/// each step.
	/// </summary>
	private MapTileVO reused_var_left  = new MapTileVO(); 
	private MapTileVO reused_var_right = new MapTileVO(); 
	private MapTileVO reused_var_top   = new MapTileVO(); 


	/// <summary>
	/// Indexed by tile camp in Append, so a camp must lie in 0 to 4.
	/// </summary>
	private Color[] campDividingColor = new Color[] {
		new Color(112f/255f, 226f/255f, 255f/255f,  85f/255f),
		new Color(117f/255f, 255f/255f, 112f/255f,  85f/255f),
		new Color(255f/255f, 227f/255f, 112f/255f,  85f/255f),
		new Color(159f/255f, 255f/255f, 112f/255f,  85f/255f),
		new Color(255f/255f, 206f/255f,   0f/255f, 127f/255f)
	};

	void Start() 
	{
	}

	public void Init()
	{

		MeshFilter filter = this.gameObject.GetOrAddComponent<MeshFilter>();
		filter.mesh = CreateMesh();
		filter.mesh.RecalculateBounds();


	}
	bool IsDividing(MapTileVO left,MapTileVO right) {
		// && binds before ||, so an edge divides when the camps match but the levels differ, or
		// when exactly one side slows down, whatever the camps.
		return left != null && right != null && (left.IsSameCamp(right) && left.level != right.level 
			|| left.IsSlowDown() != right.IsSlowDown() );
	}

	List<Tupple<Coord,MapLayout.Direction,int>> LevelDividingCoords() {

		List< Tupple<Coord,MapLayout.Direction,int> > list = new List<Tupple<Coord, MapLayout.Direction,int>>();

		for (int x = 0; x < width; x++)
		{
			for (int y = 0; y < height; y++)
			{

				Coord c = new Coord (x + xMin, y + yMin); 

				Coord centerCoord = c;
				Coord rightCoord = MapLayout.Right (centerCoord);
				Coord topCoord = MapLayout.TopRight (centerCoord);
				MapTileVO centerTile = App.ProxyMgr.MapProxy.GetTile (centerCoord,reused_var_left);
				MapTileVO rightTile = App.ProxyMgr.MapProxy.GetTile(rightCoord,reused_var_right);
				MapTileVO topTile = App.ProxyMgr.MapProxy.GetTile(topCoord,reused_var_top);
				if (centerTile != null && rightTile != null &&  IsDividing (centerTile, rightTile)) {
					list.Add(new Tupple<Coord, MapLayout.Direction,int>(new Coord(centerCoord.x - xMin,centerCoord.y - yMin),MapLayout.Direction.Right, centerTile.camp));
				}

				if (centerTile != null && topTile != null && IsDividing (centerTile, topTile)) {
					list.Add(new Tupple<Coord, MapLayout.Direction,int>(new Coord(centerCoord.x - xMin,centerCoord.y - yMin),MapLayout.Direction.TopRight, centerTile.camp));
				}

				// The right and top-right tiles share an edge, recorded as the right tile's
				// TopLeft side, so each cell checks three edges.
				if (rightTile != null && topTile != null && IsDividing (rightTile, topTile)) {
					list.Add(new Tupple<Coord, MapLayout.Direction,int>(new Coord(rightCoord.x - xMin,rightCoord.y - yMin),MapLayout.Direction.TopLeft, rightTile.camp));
				}
			}
		}
		return list;
	}

	void Append(List<Vector3> vertices, List<Vector2> uvs, List<Color> cols,Coord coord,MapLayout.Direction dxt, int camp) {

		Vector3 zAxis = new Vector3 (0, 0.6f, 0);
		Vector3 pt = layout.HexCenter (coord);
		// The edge runs from hex vertex index dxt to the next one, wrapping 5 to 0; the quad rises
		// 0.6 units above it.
		int index1 = (int)  dxt;
		int index2 = (index1 + 1) % 6;


		vertices.Add (layout.HexVertices[index1] + pt);
		vertices.Add (layout.HexVertices[index2] + pt);
		vertices.Add (layout.HexVertices[index2] + pt + zAxis);
		vertices.Add (layout.HexVertices[index1] + pt + zAxis);

		uvs.Add (new Vector2 (0, 0));
		uvs.Add (new Vector2 (1, 0));
		uvs.Add (new Vector2 (1, 1));
		uvs.Add (new Vector2 (0, 1));

		Color vectColor = campDividingColor[camp];
		cols.Add (vectColor);
		cols.Add (vectColor);
		cols.Add (vectColor);
		cols.Add (vectColor);



	}

	Mesh CreateMesh() {
		List<Vector3> vertices = new List<Vector3>();
		List<Vector2> uvs = new List<Vector2>();
		List<Color> cols = new List<Color> ();

		var coords = LevelDividingCoords();

		foreach (var tupple in coords) {
			var coord = tupple.Item1;
			var dxt = tupple.Item2;

			Append (vertices,uvs,cols,coord,dxt,tupple.Item3);

		}

		Mesh mesh = new Mesh();



		mesh.name = "Hexagon";

		var hexCount = vertices.Count / 4;
		// Each quad of four vertices becomes two triangles; for i = 1 that is vertices 4,5,6 and
		// 4,6,7.
		int[] triangles = new int[hexCount * 6];
		for (int i = 0; i < hexCount; i++) {
			triangles[i * 6 + 0] = i * 4 + 0;
			triangles[i * 6 + 1] = i * 4 + 1;
			triangles[i * 6 + 2] = i * 4 + 2;
			triangles[i * 6 + 3] = i * 4 + 0;
			triangles[i * 6 + 4] = i * 4 + 2;
			triangles[i * 6 + 5] = i * 4 + 3;
		}

		mesh.vertices = vertices.ToArray();
		mesh.uv = uvs.ToArray();
		mesh.colors = cols.ToArray ();
		mesh.triangles = triangles;
		return mesh;

	}

}
