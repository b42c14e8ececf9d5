/*
 * Keeps the client's copy of an 800×800 world map and the services built on it. DoInit must run
 * first: it loads a packed tile file into _tiles, records stronghold and fortress coordinates,
 * samples region bounds, and registers the socket handlers. Those handlers feed block, tile and
 * append data into the remote data source, territory cache and event bus. Paths are computed on
 * background threads, at most one A* at a time, cached per source and destination pair, and
 * reported on the main thread. Searching for nearby tiles, converting hex coordinates and building
 * localisation keys all read the same tile grid.
 */
using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using System.Threading;
using System;

public class MapProxy : Proxy
{
    /// <summary>
    /// Player level that opens the world map, read from the function-unlock table. It falls back to
    /// 1 when the table has no "unlock_world_map" row.
    /// </summary>
    public int unlock_level
    {
        get
        {
            if (GDSKit.function_unlock.HasInstance("unlock_world_map"))
                return GDSKit.function_unlock.GetInstance("unlock_world_map").player_level;
            return 1;
        }
    }

    /// <summary>
    /// Returns the four stronghold corners in the order lt, rt, rd, ld. Each corner is looked up
    /// from the pair of adjacent camps that share it, for example N and W for lt.
    /// </summary>
    public Coord[] GetStrongholdPts()
    {
        var lt = GetStrongholdTile(proto_structs.CampType.CAMP_TYPE_N, proto_structs.CampType.CAMP_TYPE_W);
        var rt = GetStrongholdTile(proto_structs.CampType.CAMP_TYPE_W, proto_structs.CampType.CAMP_TYPE_S);
        var rd = GetStrongholdTile(proto_structs.CampType.CAMP_TYPE_S, proto_structs.CampType.CAMP_TYPE_E);
        var ld = GetStrongholdTile(proto_structs.CampType.CAMP_TYPE_E, proto_structs.CampType.CAMP_TYPE_N);
        return new Coord[] {lt, rt, rd, ld};
    }

    /// <summary>
    /// Raw 32-bit tile codes indexed [y, x], filled once by DoInit. All zero if the map asset
    /// failed to load.
    /// </summary>
    private uint[,] _tiles = new uint[800, 800];
    /// <summary>
    /// Bounding rectangle per camp and level key from CampLevelToKey. It is built from tiles
    /// sampled every 8 cells in DoInit.
    /// </summary>
    private Dictionary<int, Rect> _regions = new Dictionary<int, Rect>();

    public TerritoryWholeData territoryData = new TerritoryWholeData();

    /// <summary>
    /// Position reported by the server for the PROPER_POS response. It stays (0,0) until
    /// OnRpFTEMiddleAreaCoord sets it.
    /// </summary>
    public Coord FTEMiddleAreaCoord = new Coord(0, 0);

    /// <summary>
    /// Callback for a finished path. It receives the path tiles, how many of them slow movement,
    /// and the caller's key echoed back unchanged.
    /// </summary>
    public delegate void OnCalcPathComplete(List<Coord> paths, long slowDownCoordCount, string key);

    /// <summary>
    /// Pairs a path callback with the key given to StartCalcNewPath, so several callers waiting on
    /// one path can each be told apart.
    /// </summary>
    private class CalcResultCallBack
    {
        public OnCalcPathComplete callBack;
        public string key;

        public CalcResultCallBack(OnCalcPathComplete _callBack, string _key)
        {
            this.callBack = _callBack;
            this.key = _key;
        }
    }

    /// <summary>
    /// Decodes the cached code at (x, y) into a MapTileVO, reusing fill when given to avoid
    /// allocating. Returns null for any coordinate outside 0..799.
    /// </summary>
    public MapTileVO GetTile(int x, int y, MapTileVO fill = null)
    {
        if (x >= 0 && x < 800 && y >= 0 && y < 800)
        {
            return MapTileVO.TileDecodeLocal(_tiles[y, x], new Coord(x, y), fill);
        }

        return null;
    }

    public MapTileVO GetTile(Coord c, MapTileVO fill = null)
    {
        return GetTile(c.x, c.y, fill);
    }

    /// <summary>
    /// True when c lies off the 800×800 grid. It is the exact opposite of IsValidCoord.
    /// </summary>
    public bool IsErrorMapTileCord(Coord c)
    {
        return c.x < 0 || c.x >= 800 || c.y < 0 || c.y >= 800;
    }

    /// <summary>
    /// Decodes a tile straight from a raw map byte array, without touching _tiles. Used when the
    /// data is not the loaded map.
    /// </summary>
    public static MapTileVO GetTile(int x, int y, byte[] bytes)
    {
        var tile = GetTileBytes(x, y, bytes);
        MapTileVO vo = MapTileVO.TileDecodeLocal(tile, new Coord(x, y));
        return vo;
    }

    /// <summary>
    /// Assembles four bytes little-endian. For example, bytes 01 02 03 04 at the offset give
    /// 0x04030201.
    /// </summary>
    public static uint GetTileBytes(int bytesOffset, byte[] bytes)
    {
        uint ret = 0;
        ret |= Convert.ToUInt32((Convert.ToUInt32(bytes[bytesOffset + 3]) << 24));
        ret |= Convert.ToUInt32((Convert.ToUInt32(bytes[bytesOffset + 2]) << 16));
        ret |= Convert.ToUInt32((Convert.ToUInt32(bytes[bytesOffset + 1]) << 8));
        ret |= Convert.ToUInt32(Convert.ToUInt32(bytes[bytesOffset]));
        return ret;
    }

    /// <summary>
    /// Tiles are stored row by row at 4 bytes each. For example, (x=3, y=2) starts at byte
    /// (2*800+3)*4 = 6412.
    /// </summary>
    public static uint GetTileBytes(int x, int y, byte[] bytes)
    {
        var offset = (y * 800 + x);
        return GetTileBytes(offset * 4, bytes);
    }

    /// <summary>
    /// Holds the per-tile server data, the visible-block set and the cache behind every
    /// GetTileData, visible-block and satellite call below.
    /// </summary>
    private RemoteMapDataSource dataSource = new RemoteMapDataSource();

    public TileData GetTileData(Coord c)
    {
        return dataSource.GetTileData(c.x, c.y);
    }

    public TileData GetTileData(int x, int y)
    {
        return dataSource.GetTileData(x, y);
    }

    public void SetVisibleBlocks(List<uint> blockIds)
    {
        dataSource.SetVisibleBlocks(blockIds);
    }

    public void OnDdsLoaded()
    {
        dataSource.OnDdsLoaded();
    }

    public void ClearVisibleBlocksData()
    {
        dataSource.ClearVisibleBlocksData();
    }

    public void UpdateVisibleBlocks()
    {
        dataSource.UpdateVisibleBlocks();
    }

    public bool IsVisibleBlock(uint blockId)
    {
        return dataSource.IsVisibleBlock(blockId);
    }

    public Coord GetSatelliteData(int x, int y)
    {
        return dataSource.Cache.GetSatelliteData(x, y);
    }

    public void SetSatelliteData(int x, int y, int xOffset, int yOffset)
    {
        dataSource.Cache.SetSatelliteData(x, y, xOffset, yOffset);
    }

    /// <summary>
    /// Handles a MAP block response. The raw block goes into the cache first. Alliance buildings
    /// and qualifying city-war buildings are then turned into territory entries for that block, and
    /// events are posted. The bombs in the response are passed on last.
    /// </summary>
    private void OnRqMapBlock(object vo)
    {
        RpMap ret = vo as RpMap;
        dataSource.Cache.AddRawMapData(ret);

        List<TerritoryBuildBase> territoryBuildBases = new List<TerritoryBuildBase>();
        List<MapAllianceTerritory> mapAllianceTerritowries = ret.mapAllianceTerritories;
        for (int index = 0; index < mapAllianceTerritowries.Count; index++)
        {
            MapAllianceTerritory allianceTerritory = mapAllianceTerritowries[index];

            TerritoryBuildBase territoryBuildBase = new TerritoryBuildBase();
            territoryBuildBase.allianceID = allianceTerritory.terr.aid;
            territoryBuildBase.allianceFlag = allianceTerritory.allianceFlag;
            territoryBuildBase.type = allianceTerritory.terr.type;
            territoryBuildBase.complete = allianceTerritory.terr.completed;
            territoryBuildBase.campType = allianceTerritory.campType;

            var ab = GDSKit.alliance_building.GetInstance(territoryBuildBase.type);
            territoryBuildBase.pos = new Coord((int) allianceTerritory.terr.x, (int) allianceTerritory.terr.y);
            // The territory radius is one less than the configured building range.
            territoryBuildBase.radius = ab.range - 1;

            territoryBuildBases.Add(territoryBuildBase);
        }

        List<MapCityWarBuilding> mapCityWarBuildings = ret.mapCityWarBuildings;
        for (int index = 0; index < mapCityWarBuildings.Count; index++)
        {
            MapCityWarBuilding cityWarBuilding = mapCityWarBuildings[index];

            // 只处理 主城 类型 要战和就地展示
            if (cityWarBuilding.cityid.sId != 1 || string.IsNullOrEmpty(cityWarBuilding.allianceId)) continue;

            TerritoryBuildBase territoryBuildBase = new TerritoryBuildBase();

            // City-war buildings take their position and size from the city_war table, not from
            // the message. For example, a city_type of 3 gives type "Town3" and radius 2, while
            // type 1 gets radius -1.
            var cw = GDSKit.city_war.GetInstance(cityWarBuilding.cityid.bId);

            territoryBuildBase.allianceID = cityWarBuilding.allianceId;
            territoryBuildBase.allianceFlag = cityWarBuilding.allianceFlag;
            territoryBuildBase.type = "Town" + cw.city_type;
            territoryBuildBase.complete = true;
            territoryBuildBase.pos = new Coord(cw.x_coordinate, cw.y_coordinate);
            if (cw.city_type == 1)
            {
                territoryBuildBase.radius = -1;
            }
            else
            {
                territoryBuildBase.radius = cw.city_type - 1;
            }

            territoryBuildBases.Add(territoryBuildBase);
        }

        // 更新领地缓存数据
        territoryData.UpdateTerritoryCacheData(ret.blockId, territoryBuildBases);
        // 刷新政区显示数据
        App.EventMgr.Post(EventId.TerritoryDataUpdate, null);

        // 显示地图需要实时的数据
        if (dataSource.VisibleBlocks.Contains(ret.blockId))
        {
            App.EventMgr.Post(EventId.MapDataReceived, MapBlockData.BlockId2SubMapCoord(ret.blockId));
        }

        // 显示地图炸弹
        for (int i = 0; i < ret.mapBombs.Count; i++)
        {
            AddMapBomb(ret.mapBombs[i]);
        }
    }

    /// <summary>
    /// Merges incremental map data into the cache. No events are posted here.
    /// </summary>
    private void OnRpAppendMap(object vo)
    {
        RpAppendMap ret = vo as RpAppendMap;
        dataSource.Cache.AppendMapData(ret.appendMap);
    }

    /// <summary>
    /// Block ids with an outstanding single-tile request. It allows at most one request per block
    /// at a time.
    /// </summary>
    private HashSet<uint> requestingCoords = new HashSet<uint>();

    /// <summary>
    /// Asks the server for one tile's details. Keys are by block, not by tile, so a second
    /// coordinate in the same block is dropped while the first is pending.
    /// </summary>
    public void RequestCoordData(Coord _coord)
    {
        var blockId = MapBlockData.TileCoord2BlockId(_coord.x, _coord.y);
        if (requestingCoords.Contains(blockId))
        {
            return;
        }

        requestingCoords.Add(blockId);

        RqMapTile rqData = RequestVO.Create<RqMapTile>();
        rqData.x = (uint) _coord.x;
        rqData.y = (uint) _coord.y;
        App.SocketMgr.SendProto(common.RequestId.H_GET_MAP_TILE, rqData.rqData.seqNum, rqData);
    }

    /// <summary>
    /// Handles MAP_TILE. Responses for blocks not in requestingCoords are ignored. Otherwise the
    /// block is cleared and the tile's parts are packed into a TileData posted as
    /// MapCoordDataReceived.
    /// </summary>
    private void OnRpCoordData(object vo)
    {
        RpMapTile rpData = vo as RpMapTile;
        var blockId = MapBlockData.TileCoord2BlockId((int) rpData.x, (int) rpData.y);
        if (!requestingCoords.Contains(blockId))
        {
            return;
        }

        requestingCoords.Remove(blockId);

        TileData tileData = new TileData();
        tileData.cityData = rpData.mapCity;
        tileData.resourceData = rpData.mapResource;
        tileData.allianceTerritoryData = rpData.mapAllianceTerritory;
        tileData.treasureData = rpData.mapTreasure;
        tileData.allianceBossData = rpData.mapBossSummonStrongHold;
        tileData.bossPveData = rpData.mapBossPve;
        App.EventMgr.Post(EventId.MapCoordDataReceived, tileData);
    }

    private void OnRpCityDestoryed(object vo)
    {
        RpCityBroken rpData = vo as RpCityBroken;
        App.EventMgr.Post(EventId.CityBroken, rpData);
    }

    /// <summary>
    /// Grows the rectangle stored for the tile's camp and level so it covers the tile. The first
    /// tile seen starts a 1×1 rect. For example, a rect at (8,8) of width 1 that meets x=16 gets
    /// width 16-8=8.
    /// </summary>
    private void MarkTileDirectionAndLevel(MapTileVO vo)
    {
        int code = CampLevelToKey(vo.camp, vo.level);
        if (_regions.ContainsKey(code))
        {
            Rect r = _regions[code];
            if (r.Contains(new Vector2(vo.coord.x, vo.coord.y)))
            {
                return;
            }

            if (vo.coord.x < r.x)
            {
                r.x = vo.coord.x;
            }
            else if (vo.coord.x > r.x + r.width)
            {
                r.width = vo.coord.x - r.x;
            }

            if (vo.coord.y < r.y)
            {
                r.y = vo.coord.y;
            }
            else if (vo.coord.y > r.y + r.height)
            {
                r.height = vo.coord.y - r.y;
            }

            _regions[code] = r;
        }
        else
        {
            _regions.Add(code, new Rect(vo.coord.x, vo.coord.y, 1, 1));
        }
    }

    /// <summary>
    /// Fortress id to map coordinate, filled in DoInit from Capital tiles of type FORTRESS.
    /// </summary>
    Dictionary<int, Coord> mCapitalFortressDic = new Dictionary<int, Coord>();
    /// <summary>
    /// Camp to stronghold coordinate. The key is derived in DoInit by mapping the tile's left camp
    /// to its opposite camp and then to that camp's left.
    /// </summary>
    private Dictionary<CampType, Coord> camp2LeftStronghold = new Dictionary<CampType, Coord>();

    /// <summary>
    /// True for tile types that open an interaction when clicked, such as PVE, camps, capitals,
    /// strongholds, super resources and town tiles.
    /// </summary>
    public bool IsClickable(Coord c)
    {
        MapTileVO mapTileVo = this.GetTile(c,null);

        TileData tileData = GetTileData(c);
       return     (mapTileVo.type == MapTileType.PVE)||
                  (mapTileVo.type == MapTileType.Camp)||
                  (mapTileVo.type == MapTileType.Capital)||
                  (mapTileVo.type == MapTileType.Stronghold)||
                  (mapTileVo.type == MapTileType.Attachment)||
                  (mapTileVo.type == MapTileType.SuperResource)||
                  (mapTileVo.type == MapTileType.SuperResource_attachment)||
                  (mapTileVo.type == MapTileType.SuperPVE) ||
                  (mapTileVo.type == MapTileType.TownUnit) ||
                  (mapTileVo.type == MapTileType.TownAttachment);
    }
    public bool HasTileData(Coord c)
    {
        return !(dataSource.GetTileData(c.x, c.y) == null);
    }
    /// <summary>
    /// Returns the fortress coordinate. If the id is unknown, TryGetValue leaves the default value
    /// of Coord.
    /// </summary>
    public Coord GetCapitalFortressCoord(int fortressId)
    {
        Coord capitalTileData;
        mCapitalFortressDic.TryGetValue(fortressId, out capitalTileData);
        return capitalTileData;
    }
    /// <summary>
    /// Reverse lookup by scanning all fortress entries. Key 0 is reported as MAIN and any other key
    /// as FORTRESS. Returns null when no entry matches.
    /// </summary>
    public proto_structs.CapitalBuildingId GetCapitalBuildingByCoord(Coord coord)
    {
        foreach (var kv in mCapitalFortressDic)
        {
            if (kv.Value.x == coord.x && kv.Value.y == coord.y)
            {
                proto_structs.CapitalBuildingId id = new CapitalBuildingId();
                id.id = kv.Key;
                id.typ = id.id == 0 ? CapitalBuildingType.MAIN : CapitalBuildingType.FORTRESS;
                return id;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns (0,0) when DoInit found no stronghold for the camp.
    /// </summary>
    public Coord GetLeftStrongholdTile(proto_structs.CampType camp)
    {
        if (camp2LeftStronghold.ContainsKey(camp))
        {
            return camp2LeftStronghold[camp];
        }

        return new Coord(0, 0);
    }

    /// <summary>
    /// a and b must be neighbouring camps, which the assert checks. The shared stronghold is stored
    /// under whichever of the two has the other as its left camp.
    /// </summary>
    public Coord GetStrongholdTile(proto_structs.CampType a, proto_structs.CampType b)
    {
        Utils.Assert(MapTileVO.GetOppositeCamp(a) != b,String.Empty);

        if (MapTileVO.GetLeftCamp(a) == b)
            return GetLeftStrongholdTile(a);
        return GetLeftStrongholdTile( b);    
    }

    /// <summary>
    /// 加载地图文件
    /// </summary>
    public override void DoInit()
    {
        TextAsset mapTileAsset = null;
        if (  MapView.Current != null && MapView.Current.EditMode == true)
        {
        }
        else
        {
            mapTileAsset = App.ResMgr.LoadSync<TextAsset>("mapuint16");
        }  

        if (mapTileAsset)
        {
            byte[] data = mapTileAsset.bytes;
            MapTileVO vo = new MapTileVO();

            // index is the row (y) and j the column (x), matching the [y, x] layout of _tiles.
            for (int index = 0; index < 800; index++)
            {
                for (int j = 0; j < 800; j++)
                {
                    uint tile = GetTileBytes(j, index, data);
                    _tiles[index, j] = tile;

                    Coord coord = new Coord(j, index);
                    // One MapTileVO is reused for every tile to avoid 640,000 allocations. Only
                    // its decoded fields are read in this pass.
                    MapTileVO.TileDecodeLocal(tile, coord, vo);
                    if (vo.type == MapTileType.Stronghold)
                    {
                        var camp = vo.GetStrongholdLeftCamp();
                        camp = MapTileVO.GetOppositeCamp(camp);
                        camp = MapTileVO.GetLeftCamp(camp);
                        // Add throws if a key repeats, so the map asset must hold one stronghold
                        // per key.
                        camp2LeftStronghold.Add(camp, coord);
                    }
                    else if (vo.type == MapTileType.Capital)
                    {
                        if (vo.GetCapitalType() == CapitalBuildingType.FORTRESS)
                        {
                            mCapitalFortressDic.Add(vo.GetCapitalFortressId(), coord);
                        }
                    }
                    // Only tiles whose x and y are both multiples of 8 feed the region rectangles.
                    // This trades accuracy for load time.
                    if ((j & 7) == 0 && (index & 7) == 0)
                    {
                        MarkTileDirectionAndLevel(vo);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("Can't Load mapsource");
        }

        mapAStar = new MapAStarOp();

        App.SocketMgr.AddListener(common.ResponseId.MAP, OnRqMapBlock);
        App.SocketMgr.AddListener(common.ResponseId.MAP_TILE, OnRpCoordData);
        App.SocketMgr.AddListener(common.ResponseId.MAP_CITY_DESTORYED, OnRpCityDestoryed);
        App.SocketMgr.AddListener(common.ResponseId.APPEND_MAP, OnRpAppendMap);
        App.SocketMgr.AddListener(common.ResponseId.PROPER_POS, OnRpFTEMiddleAreaCoord);
    }

    /// <summary>
    /// Removes the handlers, then waits for running path threads. The alive threads are copied
    /// under the lock and joined outside it. Joining inside would deadlock, because a finishing
    /// thread needs _pathsLock in CalcPathComplete.
    /// </summary>
    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.MAP, OnRqMapBlock);
        App.SocketMgr.RmListener(common.ResponseId.MAP_TILE, OnRpCoordData);
        App.SocketMgr.RmListener(common.ResponseId.MAP_CITY_DESTORYED, OnRpCityDestoryed);
        App.SocketMgr.RmListener(common.ResponseId.APPEND_MAP, OnRpAppendMap);

        List<Thread> ths = new List<Thread>();
        lock (_pathsLock)
        {
            foreach (var item in calcThreads)
            {
                Thread th = item.Value;
                if (th != null && th.IsAlive)
                    ths.Add(th);
            }
        }

        foreach (var th in ths)
        {
            if (!th.IsAlive)
                continue;
            try
            {
                th.Join();
            }
            catch (Exception)
            {
                // Do Nothing
            }
        }
    }

    /// <summary>
    /// Shared A* instance. Calls to CalcPath are serialised by _astarLock.
    /// </summary>
    public IMapAStar mapAStar;

    /// <summary>
    /// One entry per (src, dst) pair. It holds the waiting callbacks and, once done is set, the
    /// cached path and slow-down count served to later callers.
    /// </summary>
    private class CalcPathCallback
    {
        public Coord src;
        public Coord dst;
        public List<Coord> paths = new List<Coord>();
        public List<CalcResultCallBack> callbacks = new List<CalcResultCallBack>();
        public long slowDownCoordCount;
        public bool done;
    }

    /// <summary>
    /// Running path threads by managed thread id. Each thread removes itself in CalcPathComplete.
    /// </summary>
    public Dictionary<int, Thread> calcThreads = new Dictionary<int, Thread>();
    private object _pathsLock = new object();
    private object _astarLock = new object();
    private List<CalcPathCallback> _calcPathCallbacks = new List<CalcPathCallback>();

    private CalcPathCallback GetCalcCallbackIfExists(Coord src, Coord dst)
    {
        CalcPathCallback cb = _calcPathCallbacks.Find((CalcPathCallback ccb) => { return ccb.src == src && ccb.dst == dst; });
        return cb;
    }
    /// <summary>
    /// Rejects off-map points. Otherwise there are three cases. A new pair starts a background
    /// thread. A pair that is already done answers at once from the cache. A pair still running
    /// just queues the callback. Entries stay in _calcPathCallbacks, so repeat requests reuse the
    /// first result.
    /// </summary>
    public void StartCalcNewPath(Coord src, Coord dst, OnCalcPathComplete callback = null, string key = null)
    {
        if (IsErrorMapTileCord(src))
        {
            DebugLogger.LogError("StartCalcNewPath error src" + src.ToString(), DebuggerType.Common);
            return;
        }

        if (IsErrorMapTileCord(dst))
        {
            DebugLogger.LogError("StartCalcNewPath error dst" + dst.ToString(), DebuggerType.Common);
            return;
        }

        lock (_pathsLock)
        {
            CalcPathCallback cb = GetCalcCallbackIfExists(src, dst);

            if (cb == null)
            {
                cb = new CalcPathCallback();
                cb.src = src;
                cb.dst = dst;
                if (callback != null)
                    cb.callbacks.Add(new CalcResultCallBack(callback,key));
                _calcPathCallbacks.Add(cb);

                // The thread holds _astarLock for the whole search, so paths are computed one
                // after another even when several threads exist.
                Thread th = new Thread(() =>
                {
                    lock (_astarLock){
                       List<Coord> paths= mapAStar.CalcPath(src,dst);
                        CalcPathComplete(src, dst, paths);
                    }
                });

                calcThreads.Add(th.ManagedThreadId, th);
                th.Start();
            }
            else if (cb.done)
            {
                if (callback != null)
                    callback(cb.paths, cb.slowDownCoordCount, key);
            }
            else
            {
                if (callback != null)
                    cb.callbacks.Add(new CalcResultCallBack(callback,key));
            }
        }
    }

    private MapTileVO tempCalcPathTileVo;

    /// <summary>
    /// Runs on the path thread. It marks the entry done under _pathsLock and queues the rest onto
    /// the main thread. That step counts slow-down tiles on the path, then calls every queued
    /// callback with that count and its own key.
    /// </summary>
    private void CalcPathComplete(Coord src, Coord dst, List<Coord> paths)
    {
        lock (_pathsLock)
        {
            calcThreads.Remove(Thread.CurrentThread.ManagedThreadId);
            CalcPathCallback calcCallback = GetCalcCallbackIfExists(src, dst);
            calcCallback.paths = paths;
            calcCallback.done = true;
            App.TaskMgr.AddMainThreadTasks(() =>
            {
                long slowDownCoordCount = 0;
                for (int i = 0; i < calcCallback.paths.Count; i++)
                {
                    // Reuses one MapTileVO across tiles and tasks. This is only sound because the
                    // task runs on the main thread.
                    tempCalcPathTileVo = App.ProxyMgr.MapProxy.GetTile(calcCallback.paths[i], tempCalcPathTileVo);
                    if (tempCalcPathTileVo.IsSlowDown())
                        slowDownCoordCount++;
                }
                calcCallback.slowDownCoordCount = slowDownCoordCount;
                foreach (CalcResultCallBack cb in calcCallback.callbacks)
                {
                    cb.callBack(paths, calcCallback.slowDownCoordCount,cb.key);
                }
            });
        }
    }

    /// <summary>
    /// Focuses the map on coord and highlights it. At Lod1 the view first switches to Lod0, and
    /// success replaces the default highlight. At other levels it moves directly. Outside the map
    /// scene it loads the scene focused on the tile, then highlights and calls success.
    /// </summary>
    public void MoveTo(Coord coord, Action success = null)
    {
        if (App.SceneMgr.IsInMapScene)
        {
            if (MapView.Current.State == MapView.LodState.Lod1)//lod1 
            {
                if (success == null)
                    MapView.Current.SwithToLod0ByCoord(coord, () => { MapView.Current.ShowHighLight(coord); });
                else
                    MapView.Current.SwithToLod0ByCoord(coord, success);
            }
            else
            {
                MapView.Current.MoveTo(coord);
                MapView.Current.ShowHighLight(coord);
                if (success != null)
                {
                    success();
                }
            }
        }
        else
        {
            Action action = () =>
            {
                MapView.Current.ShowHighLight(coord);
                if (success != null)
                    success();
            };
            GameUtils.SwitchToMapScene(
                new SceneMap.EnterArg()
                {
                    action = SceneMap.EnterArg.Action.FocusOnTile,
                    coord = coord
                }, null, action);
        }
    }

    /// <summary>
    /// Finds a PVE tile of the given type and level that belongs to the player's camp or to
    /// neutral. It must not be in raid cooldown or a battle target. Among matches in the nearest
    /// search ring, it picks the one closest to the player's city by squared distance.
    /// </summary>
    public MapTileVO FindSatisfiedPVETile(int level, MapTileType type = MapTileType.PVE)
    {
        // Destinations of marches currently in battle. Those tiles are excluded so the same target
        // is not suggested twice.
        HashSet<Coord> battlingCoords = new HashSet<Coord>();
        foreach (var kv in App.ProxyMgr.MarchProxy.Marches)
        {
            if (kv.Value.IsBattling())
            {
                battlingCoords.Add(kv.Value.dst);
            }
        }

        Coord orig = App.ProxyMgr.CityProxy.city.Coord();
        int myCamp = (int) App.ProxyMgr.PlayerProxy.player.campType;
        var pos = App.ProxyMgr.MapProxy.SearchTileVO(orig, 20, (MapTileVO obj) =>
        {
            if (obj.type == type && obj.pveLevel == level)
            {
                if (obj.IsSameCamp(myCamp) || obj.campType == proto_structs.CampType.CAMP_TYPE_NEUTRAL)
                {
                    ulong timeDelta;
                    if (App.ProxyMgr.RaidRecordProxy.IsInCoolDown(obj.type, (uint) obj.coord.x, (uint) obj.coord.y, obj.pveLevel, out timeDelta))
                        return false;
                    if (battlingCoords.Contains(obj.coord))
                        return false;
                    return true;
                }
            }

            return false;
        }, (MapTileVO lhr, MapTileVO rhr) =>
        {
            int l1 = (orig.x - lhr.coord.x) * (orig.x - lhr.coord.x) + (orig.y - lhr.coord.y) * (orig.y - lhr.coord.y);
            int l2 = (orig.x - rhr.coord.x) * (orig.x - rhr.coord.x) + (orig.y - rhr.coord.y) * (orig.y - rhr.coord.y);
            return l1 - l2;
        });
        return pos;
    }

    /// <summary>
    /// 以 granularity*granularity 的grid为单位去搜索，以防granularity 为偶数时无法以原点为中心搜索
    /// </summary>
    public MapTileVO SearchTileVO(Coord startFrom, int granularity, Predicate<MapTileVO> predicate, Comparison<MapTileVO> comparer = null)
    {
        MapTileVO result = null;

        // An odd width lets each block centre on a tile. For example, 20 becomes 21, giving 10
        // tiles on each side of the centre.
        if (granularity % 2 == 0) granularity += 1; // 奇数长度方便定位中心

        var curStep = 0;
        var curAreas = new List<Coord>();
        do
        {
            // 动态寻址，每次只查询周边若干个格子，直到查询到合适的 tile 或查询范围超出地图为止
            curAreas = NextSearchAreas(startFrom, curStep, curAreas, granularity);
            if (curAreas.Count <= 0) break;
            result = DoSearchTileVO(curAreas, granularity, predicate, comparer);
            curStep += 1;
        } while (result == null);

        return result;
    }

    /// <summary>
    /// Scans every tile of each block centred on the area coordinates, skipping off-map cells.
    /// Without a comparer it returns the first match. Otherwise it collects clones and returns the
    /// lowest after sorting.
    /// </summary>
    private MapTileVO DoSearchTileVO(List<Coord> areas, int granularity, Predicate<MapTileVO> predicate, Comparison<MapTileVO> comparer)
    {
        var halfG = (granularity - 1) / 2;

        var useComparer = comparer != null;
        List<MapTileVO> preparedForSort = null;

        MapTileVO temp = new MapTileVO();
        int count = areas.Count;
        for (var i = 0; i < count; i += 1)
        {
            var curArea = areas[i];

            for (var a = 0; a < granularity; a += 1)
            {
                for (var b = 0; b < granularity; b += 1)
                {
                    var x = curArea.x + a - halfG;
                    var y = curArea.y + b - halfG;
                    if (!IsValidCoord(x, y)) continue;
                    var tempTileVO = GetTile(x, y, temp);
                    if (predicate(tempTileVO))
                    {
                        if (!useComparer) return tempTileVO;

                        preparedForSort = preparedForSort ?? new List<MapTileVO>();
                        // The decoded tile lives in the shared temp object, which the next GetTile
                        // overwrites, so each match must be cloned before being kept.
                        preparedForSort.Add(tempTileVO.Clone(new MapTileVO()));
                    }
                }
            }
        }

        if (!useComparer) return null; // 因为没提供 comparer 没必要进入 preparedForSort 逻辑

        if (preparedForSort == null) return null;

        preparedForSort.Sort(comparer);
        return preparedForSort[0];
    }

    /// <summary>
    /// Fills curAreas with block centres on the square ring curStep blocks from center. Step 0 is
    /// the centre alone, and step k gives up to 8k centres. For example, k=1 gives 3 on top, 3 on
    /// the bottom and 1 on each side.
    /// </summary>
    private List<Coord> NextSearchAreas(Coord center, int curStep, List<Coord> curAreas, int granularity)
    {
        curAreas.Clear();

        if (curStep <= 0)
        {
            curAreas.Add(center);
        }
        else
        {
            for (var i = -curStep; i <= curStep; i += 1)
            {
                // 返回域的起始坐标仅作为搜索时的偏移坐标，因为每个域目前自身也无法达到非常完美的圆形，因此 curStep 搜索的时候需要稍微超出部分
                AddValidCenter(curAreas, new Coord(center.x + i * granularity, center.y + curStep * granularity), granularity);
                AddValidCenter(curAreas, new Coord(center.x + i * granularity, center.y - curStep * granularity), granularity);
            }

            // The side columns run from -(k-1) to k-1 because the corners were already added by
            // the top and bottom rows.
            for (var j = -(curStep - 1); j <= curStep - 1; j += 1)
            {
                // 减去 1 防止重复计算以上坐标
                AddValidCenter(curAreas, new Coord(center.x + curStep * granularity, center.y + j * granularity), granularity);
                AddValidCenter(curAreas, new Coord(center.x - curStep * granularity, center.y + j * granularity), granularity);
            }
        }

        return curAreas;
    }

    /// <summary>
    /// Adds the block centre if any of its four corners lies on the map, so blocks that only partly
    /// overlap the map are still searched.
    /// </summary>
    private void AddValidCenter(List<Coord> areas, Coord coord, int granularity)
    {
        // 只要域的其中一个角是 “有效坐标” 即可纳入搜索域
        var diff = (granularity - 1) / 2; // 左下以域的中心点坐标为原点坐标向左下方移动 diff 即可

        if (IsValidCoord(coord.x - diff, coord.y - diff))
        {
            areas.Add(coord);
        }
        else if (IsValidCoord(coord.x + diff, coord.y - diff))
        {
            areas.Add(coord);
        }
        else if (IsValidCoord(coord.x - diff, coord.y + diff))
        {
            areas.Add(coord);
        }
        else if (IsValidCoord(coord.x + diff, coord.y + diff))
        {
            areas.Add(coord);
        }
    }

    public bool IsValidCoord(int x, int y)
    {
        if (x < 0 || x >= 800)
        {
            return false;
        }

        if (y < 0 || y >= 800)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns null for an off-map coordinate and an empty string for tiles that are neither PVE
    /// nor SuperPVE.
    /// </summary>
    public string GetPVEPointName(Coord coord)
    {
        string str = string.Empty;

        var tileData = App.ProxyMgr.MapProxy.GetTile(coord, null);
        if (tileData == null)
        {
            return null;
        }

        if (tileData.type == MapTileType.PVE)
        {
            str = DI18n.T("pvetile.pvetile" + tileData.pveLevel + ".name");
        }
        else if (tileData.type == MapTileType.SuperPVE)
        {
            str = DI18n.T("pvetile.super_pve.name");
        }

        return str;
    }

    /// <summary>
    /// Returns 0 for an off-map coordinate.
    /// </summary>
    public uint GetPVEPointLevel(Coord coord)
    {
        var tileData = App.ProxyMgr.MapProxy.GetTile(coord, null);
        if (tileData == null)
        {
            return 0;
        }

        return (uint) tileData.pveLevel;
    }

    /// <summary>
    /// When no rectangle was recorded for the key, TryGetValue leaves result as the default Rect.
    /// </summary>
    public void GetRegionRect(int camp, int level, out Rect result)
    {
        int code = CampLevelToKey(camp, level);
        _regions.TryGetValue(code, out result);
    }

    /// <summary>
    /// For example, camp 2 at level 3 gives key 23. Neutral tiles always use level 0, so all
    /// neutral levels share one region.
    /// </summary>
    private int CampLevelToKey(int camp, int level)
    {
        if (camp == Convert.ToInt32(CampType.CAMP_TYPE_NEUTRAL))
        {
            level = 0;
        }

        return camp * 10 + level;
    }

    /// <summary>
    /// Cube coordinates for a hex grid, where x + y + z = 0 for a valid cell.
    /// </summary>
    public struct HexagonsCubeCoordinate
    {
        public int x;
        public int y;
        public int z;

        /// <summary>
        /// The hex distance from the origin is the largest absolute component. For example, (1, -3,
        /// 2) is 3 steps away.
        /// </summary>
        public int GetLoogCountToCenter()
        {
            int fabsX = Math.Abs(x);
            int fabsY = Math.Abs(y);
            int fabsZ = Math.Abs(z);
            int tempValue1 = Math.Max(fabsX, fabsY);
            return Math.Max(tempValue1, fabsZ);
        }

        public static HexagonsCubeCoordinate operator -(HexagonsCubeCoordinate lhs, HexagonsCubeCoordinate rhs)
        {
            HexagonsCubeCoordinate tempStruct = lhs;
            tempStruct.x -= rhs.x;
            tempStruct.y -= rhs.y;
            tempStruct.z -= rhs.z;
            return tempStruct;
        }
    }

    /// <summary>
    /// Treats coordY as the column and coordX as the row, then applies the even-q conversion. For
    /// example, (coordX=3, coordY=1) gives x=1, z=3-1=2, y=-3.
    /// </summary>
    public HexagonsCubeCoordinate EvenQOffsetToCube(int coordX, int coordY)
    {
        HexagonsCubeCoordinate tempStruct;
        int x1 = coordY;
        int y1 = coordX;
        tempStruct.x = x1;
        tempStruct.z = y1 - ((x1 + (x1 & 1)) / 2);
        tempStruct.y = -tempStruct.x - tempStruct.z;
        return tempStruct;
    }

    /// <summary>
    /// Inverse of EvenQOffsetToCube, returning (row, col) in the same swapped order. For example,
    /// x=1 and z=2 give row 3 and column 1, which is Coord(3, 1).
    /// </summary>
    public Coord CubeToEvenQOffset(int x, int y, int z)
    {
        int tempCol = x;
        int tempRow = z + (x + (x & 1)) / 2;
        return new Coord(tempRow, tempCol);
    }

    /// <summary>
    /// Hex step count between two offset positions, found as the distance of their cube difference
    /// from the origin. For example, (0,0) and (3,1) are 3 apart.
    /// </summary>
    public int GetLoopCountBetweenTwoPos(int x1, int y1, int x2, int y2)
    {
        HexagonsCubeCoordinate hct1 = EvenQOffsetToCube(x1, y1);
        HexagonsCubeCoordinate hct2 = EvenQOffsetToCube(x2, y2);
        HexagonsCubeCoordinate hctResult = hct1 - hct2;
        return hctResult.GetLoogCountToCenter();
    }

    /// <summary>
    /// Unknown resource types give an empty key, which leaves a gap in the name built by
    /// GetMapResourceNameKey.
    /// </summary>
    public static string getMapResourceKey(proto_structs.ResourceType eType)
    {
        string resourceKey = string.Empty;
        switch (eType)
        {
            case proto_structs.ResourceType.RES_FOOD:
                resourceKey = "foodtile";
                break;
            case proto_structs.ResourceType.RES_SILVER:
                resourceKey = "silvertile";
                break;
            case proto_structs.ResourceType.RES_WOOD:
                resourceKey = "woodtile";
                break;

            default:
                break;
        }
        return resourceKey;
    }
    /// <summary>
    /// For example, RES_WOOD at level 5 gives "resource_tile.woodtile_5.name".
    /// </summary>
    public static string GetMapResourceNameKey(proto_structs.ResourceType _resourceType, uint resourceLevel)
    {
        return "resource_tile." + getMapResourceKey(_resourceType) + "_" + resourceLevel + ".name";
    }

    /// <summary>
    /// The name comes from the super_resource_tile table row looked up by level and resource type.
    /// </summary>
    public static string GetMapSuperResourceNameKey(proto_structs.ResourceType _resourceType, uint resourceLevel)
    {
        GDSKit.super_resource_tile superResourceTile = GDSKit.super_resource_tile.GetInstance((int)resourceLevel, (int)_resourceType);
        return "super_resource_tile." + superResourceTile.super_resource_tile_name + ".name";
    }
    #region map nuclear bomb

    private void AddShowdBomb(string bombId)
    {
        if (mShowedBomb.Contains(bombId) == false)
        {
            mShowedBomb.Add(bombId);
        }
    }

    private bool HasShowedBomb(string bombId)
    {
        return mShowedBomb.Contains(bombId);
    }

    /// <summary>
    /// Ids of bombs already posted, so each bomb triggers MapBompReceived at most once for the
    /// proxy's lifetime.
    /// </summary>
    readonly HashSet<string> mShowedBomb = new HashSet<string>();
    readonly List<string> mRemoveList = new List<string>();

    public void AddMapBomb(MapBomb bomb)
    {
        if (HasShowedBomb(bomb.bombId))
        {
            return;
        }

        AddShowdBomb(bomb.bombId);

        App.EventMgr.Post(EventId.MapBompReceived, bomb);
    }
    #endregion 

    /// <summary>
    /// Asks the server for a position with ptype 0. The reply arrives through
    /// OnRpFTEMiddleAreaCoord.
    /// </summary>
    public void RqFTEMiddleAreaCoord()
    {
        RqGetProperPos rqData = RequestVO.Create<RqGetProperPos>();
        rqData.ptype = 0;
        App.SocketMgr.SendProto(common.RequestId.H_GET_PROPER_POS, rqData.rqData.seqNum, rqData);
    }

    private void OnRpFTEMiddleAreaCoord(object vo)
    {
        // Returns early once both coordinates are non-zero, so only the first usable reply is
        // kept.
        if (this.FTEMiddleAreaCoord.x != 0 && this.FTEMiddleAreaCoord.y != 0) return;
        RpGetProperPos rpData = vo as RpGetProperPos;
        if (rpData != null)
        {
            // The position is packed as x*10000 + y. For example, 3450120 becomes x=345 and y=120.
            int _intCoord = Convert.ToInt32(rpData.pos);
            this.FTEMiddleAreaCoord = new Coord(Mathf.FloorToInt(_intCoord / 10000), Mathf.FloorToInt(_intCoord % 10000));
        }
    }
}
