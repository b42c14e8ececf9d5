/*
 * Shows a placement preview on the hex map: a building object and a floating button panel that
 * follow one tile, plus a hex mesh on this object colouring each covered tile green or red.
 * Control arrives through the event manager: once Init has registered the listener, start, end,
 * drag-start, drag and drag-end events pass through OnEvent to the private handlers, and Destory
 * removes the same registrations. Each position change stores currentBuildPos, moves the object to
 * the layout's hex centre and calls UpdateRenderData to rebuild the mesh. While a drag is active,
 * Update scrolls the camera near the screen edges and posts drag events for the tile under the
 * pointer.
 */
using System.Collections.Generic;
using EventKit;
using proto_structs;
using UnityEngine;


public class BaseBuildHelper : MonoBehaviour,IEventListener
{
    /// <summary>
    /// Screen size is read once, when the component is created, and is used only by the right-edge
    /// and top-edge tests in MoveCameraWhenMouseOnEdge.
    /// </summary>
    float ScreenWidth = Screen.width;
    float ScreenHeight = Screen.height;
    private const float HorizontalSpeed = 0.5f;
    private const float VerticalSpeed = 0.4f;
    /// <summary>
    /// The edge band is measured in screen pixels. The two speeds are added to the camera's local
    /// position once per frame while the pointer stays in the band.
    /// </summary>
    private const float EdgeGap = 70f;
    private const string UIPrefabName = "BaseBuildUI";
    private BaseBuildUI buildUI;
    [HideInInspector]
    public GameObject currentBuildObj;

    public string currentBuildName = string.Empty;
    /// <summary>
    /// This stays (-1,-1) until the first start event supplies a tile.
    /// </summary>
    public Coord currentBuildPos = new Coord(-1, -1);
    /// <summary>
    /// Set by the drag-start handler and cleared by the drag-end handler. Update uses it to decide
    /// whether edge scrolling runs.
    /// </summary>
    public bool isDragging = false;

    public MapLayout Layout;

    /// <summary>
    /// Each frame the building's world position is projected to the screen through the map camera,
    /// then back through the GUI camera, so the panel stays over the building. The building is also
    /// tilted to the current camera pitch.
    /// </summary>
    void Update()
    {
        var camera = MapView.Current.MapCamera;
        if (camera != null && buildUI != null && currentBuildObj != null)
        {
            var worldPos = currentBuildObj.transform.position;
            // The cast to Vector2 drops the map camera's depth, so the GUI camera converts the
            // point back with zero depth.
            var scrrenpos = (Vector2)camera.WorldToScreenPoint(worldPos);
            buildUI.gameObject.transform.position = App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(scrrenpos);
            currentBuildObj.transform.localEulerAngles = new Vector3(MapView.Current.CameraPitch, 0, 0);
        }
        if (isDragging)
        {
            MoveCameraWhenMouseOnEdge ();
        }
    }
    /// <summary>
    /// Returns true when pos is the anchor tile. For playerCity it also returns true for the two
    /// child tiles at offsets (0,-1) and (1,-1), which is the same set GetMainAndSubTiles builds.
    /// Returns false whenever nothing is being placed.
    /// </summary>
    public bool IsHitBuild(Coord pos)
    {
        if (currentBuildObj == null)
        {
            return false;
        }
        if (pos == currentBuildPos)
        {
            return true;
        }
        if (currentBuildName == "playerCity")
        {
            if (pos == MapDataCache.CalculateChildCoord(currentBuildPos.x, currentBuildPos.y, 0, -1)||
                pos == MapDataCache.CalculateChildCoord(currentBuildPos.x, currentBuildPos.y, 1, -1))
            {
                return true;
            }
        }
       return false;
    }
    /// <summary>
    /// Must run before any build events can reach this helper. Each of the six registrations is
    /// matched by a removal in Destory.
    /// </summary>
    public void Init()
    {
        App.EventMgr.Register(EventId.BaseStartBuild, this);
        App.EventMgr.Register(EventId.BaseEndBuild, this);
        App.EventMgr.Register(EventId.BaseBuildDragStart, this);
        App.EventMgr.Register(EventId.BaseBuildDrag, this);
        App.EventMgr.Register(EventId.BaseBuildDragEnd, this);
        App.EventMgr.Register(EventId.CloseForceMapTileUI, this);
    }

    public void Destory()
    {
        App.EventMgr.Remove(EventId.BaseStartBuild, this);
        App.EventMgr.Remove(EventId.BaseEndBuild, this);

        App.EventMgr.Remove(EventId.BaseBuildDragStart, this);
        App.EventMgr.Remove(EventId.BaseBuildDrag, this);
        App.EventMgr.Remove(EventId.BaseBuildDragEnd, this);
        App.EventMgr.Remove(EventId.CloseForceMapTileUI, this);
    }

    /// <summary>
    /// The start event expects a Tupple of building name and tile. The three drag events expect a
    /// boxed Coord, and the cast throws if param has any other type. CloseForceMapTileUI ends the
    /// preview in the same way as BaseEndBuild.
    /// </summary>
    public virtual void OnEvent(EventId eventId, object param)
    {
        switch (eventId)
        {
            case EventId.BaseStartBuild:
                Tupple<string, Coord> tuple = param as Tupple<string, Coord>;
                HandleStartBuild(tuple.Item1, tuple.Item2);
                break;
            case EventId.BaseEndBuild:
			case EventId.CloseForceMapTileUI:
                HandleEndBuild();
                break;
            case EventId.BaseBuildDragStart:
                Coord coord = (Coord)param;
                HandleDragStart(coord);
                break;
            case EventId.BaseBuildDrag:
                Coord dragPos = (Coord)param;
                HandleDrag(dragPos);
                break;
            case EventId.BaseBuildDragEnd:
                Coord dragEndPos = (Coord)param;
                HandleDragEnd(dragEndPos);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only playerCity maps to a prefab name. Any other name returns an empty string.
    /// </summary>
    private string getPrefebName(string BuildName)
    {
        string prefabName = string.Empty;
        if (BuildName == "playerCity")
        {
            prefabName = "MapTileCityShell";
        }
        return prefabName;
    }
    /// <summary>
    /// Discards any preview and panel left from an earlier start. It then takes each object from
    /// the pool when the pool holds one, or loads and instantiates the prefab otherwise. Finally it
    /// places the preview at pos, parents the object and the panel, initialises the panel and draws
    /// the mesh.
    /// </summary>
    private void HandleStartBuild(string buildname, Coord pos)
    {
        if (currentBuildObj != null)
        {
            // The earlier preview is destroyed here instead of being returned to the pool.
            GameObject.Destroy(currentBuildObj);
            currentBuildObj = null;

        }
        if (buildUI != null)
        {
            GameObject.Destroy(buildUI.gameObject);
            buildUI = null;
        }

        currentBuildName = buildname;
        string prefabName = getPrefebName(buildname);
        int goCount = App.GameObjectPool.GetGoCount(prefabName);
        if (goCount == 0)
        {
            App.ResMgr.Load<GameObject>(prefabName,
            (obj) =>
            {
                currentBuildObj = GameObject.Instantiate(obj);
            },
            (error) =>
            {
                DebugLogger.LogError(error);
            });
        }
        else
        {
            currentBuildObj = App.GameObjectPool.WithdrawGo(prefabName);
        }
        // For the city, the shell's own UI root is hidden. A city part matching the player's real
        // city (level, camp position and skin) is then attached. These values come from the tile
        // data at the player's city coordinate, and the part gets an empty satellite list.
        if (currentBuildName == "playerCity")
        {
            MapTileShellCity MapTerrainCity = currentBuildObj.GetComponent<MapTileShellCity>();
            Utils.SetActive(MapTerrainCity.uiRoot, false);
            MapCity mapDetailCity = App.ProxyMgr.MapProxy.GetTileData(App.ProxyMgr.CityProxy.city.Coord()).cityData;
            var cityObj = ObjectPoolManager.Instance ().GetObject(MapPrefabDef.GetMapTileCityPfbName(mapDetailCity.cityLevel, mapDetailCity.playerCampPosition, mapDetailCity.skinInfo));
            MapTilePartCity MapTerrainPartCity = cityObj.GetComponent<MapTilePartCity>();
            MapTerrainPartCity.SetData(new List<SatelliteCity>(),mapDetailCity.camp);
            MapTerrainCity.AttachPart(cityObj);
        }
        goCount = App.GameObjectPool.GetGoCount(UIPrefabName);
        if (goCount == 0)
        {
            App.ResMgr.Load<GameObject>(UIPrefabName,
            (obj) =>
            {
                GameObject go = GameObject.Instantiate(obj);
                buildUI = go.GetComponent<BaseBuildUI>();
            },
            (error) =>
            {
                DebugLogger.LogError(error);
            });
        }
        else
        {
            GameObject obj = App.GameObjectPool.WithdrawGo(UIPrefabName);
            buildUI = obj.GetComponent<BaseBuildUI>();
        }

        currentBuildPos = pos;
        // The hex centre is written as a local position before AddChildAndKeepLocal, so the offset
        // holds relative to this helper after reparenting.
        currentBuildObj.transform.localPosition = Layout.HexCenter(pos);
        Utils.AddChildAndKeepLocal(gameObject, currentBuildObj);
        Utils.AddChildAndReset(App.GUIMgr.uiContainer, buildUI.gameObject);
        buildUI.Init(currentBuildName);
        UpdateRenderData();
    }
    /// <summary>
    /// Replaces the mesh with an empty one so the tile overlay disappears. A named preview goes
    /// back to the pool under its prefab name, and an unnamed one is destroyed. The panel is
    /// recycled under UIPrefabName.
    /// </summary>
    private void HandleEndBuild()
    {
        var meshFilter = gameObject.GetOrAddComponent<MeshFilter>();
        meshFilter.mesh = new Mesh();
        meshFilter.mesh.name = "BaseHelper";
        if (currentBuildObj != null)
        {
            if (!string.IsNullOrEmpty(currentBuildName))
            {
                string prefabName = getPrefebName(currentBuildName);
                if (prefabName == "MapTileCityShell")
                {
                    MapTileShellCity MapTerrainCity = currentBuildObj.GetComponent<MapTileShellCity>();
                    MapTerrainCity.RecyclePart(); //需要强制回收，否则会有bug
                }
                App.GameObjectPool.RecycleGo(prefabName, currentBuildObj);
                // Clearing both fields makes IsBuilding and IsHitBuild report false until the next
                // start.
                currentBuildName = string.Empty;
                currentBuildObj = null;
            }
            else
            {
                GameObject.Destroy(currentBuildObj);
                currentBuildObj = null;
            }
        }
        if (buildUI != null)
        {
            App.GameObjectPool.RecycleGo(UIPrefabName, buildUI.gameObject);
            buildUI = null;
        }
    }

    public bool IsBuilding() {
        return currentBuildObj != null;
    }

    /// <summary>
    /// The panel stays hidden during a drag. HandleDragEnd shows it again and re-evaluates its
    /// buttons for the tile where the drag stopped.
    /// </summary>
    private void HandleDragStart(Coord pos)
    {
        isDragging = true;
        buildUI.gameObject.SetActive(false);
    }
    /// <summary>
    /// Drag events that arrive while nothing is being placed are ignored.
    /// </summary>
    private void HandleDrag(Coord pos)
    {
        if (currentBuildObj != null)
        {
            currentBuildPos = pos;
            currentBuildObj.transform.localPosition = Layout.HexCenter(pos);
            UpdateRenderData();
        }
    }
    private void HandleDragEnd(Coord pos)
    {
        isDragging = false;
        buildUI.gameObject.SetActive(true);
        buildUI.UpdateButtonState();
    }

    /// <summary>
    /// Horizontal and vertical edges are tested independently, so a corner scrolls diagonally. For
    /// example, with the pointer at (30, ScreenHeight - 20), x gets -0.5 and z gets +0.4. The
    /// pointer's tile is recomputed after the camera moves. A drag event is posted only when that
    /// tile differs, and it reaches HandleDrag through OnEvent.
    /// </summary>
    private void MoveCameraWhenMouseOnEdge()
    {
        Vector3 MousePos = Input.mousePosition;
        Vector3 relativeMove = new Vector3(0,0,0);
        if (MousePos.x < EdgeGap)
        {
            //移动摄像机
            relativeMove.x = -HorizontalSpeed;
        }
        else if (ScreenWidth - MousePos.x < EdgeGap)
        {
            relativeMove.x = HorizontalSpeed;
        }
        if (MousePos.y < EdgeGap)
        {
            relativeMove.z = -VerticalSpeed;
        }
        else if (ScreenHeight - MousePos.y < EdgeGap)
        {
            relativeMove.z = VerticalSpeed;
        }
        // Screen y maps to the camera's z, so the scroll stays in the map plane.
        MapView.Current.MoveCamera(MapView.Current.CameraLocalPos + relativeMove);
        Coord coord = Layout.ScreenPos2Coord(MapView.Current.MapCamera, MousePos);
        if (currentBuildPos != coord)
        {
            App.EventMgr.Post(EventId.BaseBuildDrag, coord);
        }
    }

    /// <summary>
    /// Lists the anchor tile first. For playerCity it adds the two child tiles at (0,-1) and
    /// (1,-1). Any other type yields only the anchor.
    /// </summary>
    public static List<Coord> GetMainAndSubTiles(Coord pos,string buildingType)
    {
        var list = new List<Coord>();
        list.Add(pos);
        if (buildingType == "playerCity")
        {
            list.Add(MapDataCache.CalculateChildCoord(pos.x, pos.y, 0, -1));
            list.Add(MapDataCache.CalculateChildCoord(pos.x, pos.y, 1, -1));
        }
        return list;
    }
    /// <summary>
    /// A tile is green when its own child cell at offset (0,0) is empty and red otherwise. For
    /// playerCity, every tile turns red when the anchor tile fails the camp rule. The rule passes
    /// for the player's camp, for the neutral camp, or for a level 1 tile, which matches the rule
    /// in BaseBuildUI.UpdateButtonState.
    /// </summary>
    public void UpdateRenderData()
    {
        if (currentBuildObj == null)
            return;
        var territoryData = new TerritoryRenderData();
        var coordList = GetMainAndSubTiles(currentBuildPos, currentBuildName);
        MapTileVO tileVo = App.ProxyMgr.MapProxy.GetTile(currentBuildPos);
        bool isSameCamp = tileVo.IsSameCamp((int)App.ProxyMgr.PlayerProxy.player.campType) || tileVo.IsSameCamp(CampType.CAMP_TYPE_NEUTRAL) || tileVo.level == 1;
        foreach (Coord coord in coordList)
        { 
            var color = Color.green;
            if (MapDataCache.CheckChildTileIsEmpty(coord.x, coord.y, 0, 0))
            {
                color = Color.green;
            }
            else
            {
                color = Color.red;
            }

            if (currentBuildName == "playerCity" && !isSameCamp)
            {
                color = Color.red;
            }

            territoryData.AddOneTileInfo(coord, color);
        }
       
        var meshFilter = gameObject.GetOrAddComponent<MeshFilter>();
        UpdateTerritoryCurrentBuildMesh(territoryData,meshFilter);
    }

    /// <summary>
    /// Builds one mesh with one hex per tile. Each vertex is the layout's hex vertex plus the tile
    /// centre, coloured with that tile's colour. Triangle indices are shifted by vertIndex so each
    /// hex refers only to its own vertices. For example, if HexVertices holds n points, the second
    /// tile's indices start at n.
    /// </summary>
    private void UpdateTerritoryCurrentBuildMesh(TerritoryRenderData territoryData, MeshFilter meshFilter)
    {
        if (meshFilter.mesh == null)
        {
            meshFilter.mesh = new Mesh();
            meshFilter.mesh.name = "BaseHelper";
        }

        Mesh mesh = meshFilter.mesh;
        // Clearing first lets vertex arrays of a different size be assigned without old triangles
        // still pointing past them.
        mesh.Clear();
        var tileCount = territoryData.renderData.Count;
        List<Vector3> vertices = new List<Vector3>();
        List<Vector2> uvs = new List<Vector2>();
        List<int> triangles = new List<int>();
        List<Color> colors = new List<Color>();

        int vertIndex = 0;
        for (int i = 0; i < tileCount; i++)
        {
            Coord coord = territoryData.renderData[i].pos;
            var pos = Layout.HexCenter(coord);
            foreach (var p in Layout.HexVertices)
            {
                var v = pos + p;
                vertices.Add(v);
                colors.Add(territoryData.renderData[i].color);
            }

            foreach (var t in Layout.Triangles)
            {
                triangles.Add(vertIndex + t);
            }

            vertIndex += Layout.HexVertices.Length;
            foreach (var uv in Layout.HexUvs)
            {
                uvs.Add(uv);
            }
        }

        // Vertices are assigned before triangles so the new indices are checked against the new
        // vertex count.
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
        mesh.colors = colors.ToArray();
        mesh.uv = uvs.ToArray();
    }
}
