/*
 * Decides which map blocks to fetch from the server based on how long they stay on screen.
 * SetVisibleBlocks sets the visible set and starts a timer for each visible block that is not
 * barren. UpdateVisibleBlocks adds the elapsed server time to each timer and requests every block
 * past the threshold. GetBlocksFromServer skips a request whose block set matches the previous
 * one. A block is barren when all 256 of its tiles are Block tiles; barren blocks are never
 * requested and return no tile data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class RemoteMapDataSource {

    MapDataCache cache = new MapDataCache();
    /// <summary>
    /// Barren results cached per block id and never recomputed, since IsBarrenBlock_Internal checks
    /// only the local tile data.
    /// </summary>
    Dictionary<uint, bool> barrenFlags = new Dictionary<uint, bool>();

    // IDictionary<blockId, onScreenTime(ms)>
    // If onScreenTime is greater than RequestBlockDataMinWatchTime, the block should get updated.
    Dictionary<uint, ulong> visibleBlocksDic = new Dictionary<uint, ulong>();
    HashSet<uint> visibleBlocksSet = new HashSet<uint>();
    List<uint> getServerBlockList = new List<uint>();
    /// <summary>
    /// ulong.MaxValue marks that no check has run yet, so the first UpdateVisibleBlocks call only
    /// records the time.
    /// </summary>
    ulong lastCheckTime = ulong.MaxValue;
    /// <summary>
    /// The default of 1500 ms is used until OnDdsLoaded replaces it with the configured value.
    /// </summary>
    ulong RequestBlockDataMinWatchTime = 1500;
    List<uint> foreachDicList = new List<uint>();
    List<uint> deletaList = new List<uint>();
    /// <summary>
    /// Ids sent in the previous map request, used to skip an identical request.
    /// </summary>
    HashSet<uint> lastGetBlocksSet = new HashSet<uint>();

    public RemoteMapDataSource() {
    }

    public MapDataCache Cache {
        get { return cache; }
    }

    public HashSet<uint> VisibleBlocks {
        get { return visibleBlocksSet; }
    }

    public void OnDdsLoaded() {
        RequestBlockDataMinWatchTime = ulong.Parse(GDSKit.parameter.GetInstance("RequestBlockDataMinWatchTime").parameter_value);
    }

    public void UpdateVisibleBlocks() {
        if (lastCheckTime == ulong.MaxValue) {
            lastCheckTime = App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
            return;
        }

        ulong deltaTimeMS = App.ProxyMgr.ApplicationProxy.DurationSinceMs(lastCheckTime);
        lastCheckTime = App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;

        foreachDicList.Clear();
        // The keys are copied into a reused list first, so the dictionary is not written to while
        // it is being enumerated.
        foreach (var k in visibleBlocksDic) {
            foreachDicList.Add(k.Key);
        }

        for (int i = 0; i < foreachDicList.Count; ++i) {
            uint id = foreachDicList[i];
            visibleBlocksDic[id] += deltaTimeMS;
            // Timers are not reset after a request, so a visible block stays due on every later
            // update. Repeats are filtered by GetBlocksFromServer. For example, if A and B are
            // due, the next update with the same two sends nothing, and once C is also due, A, B
            // and C are sent.
            if (visibleBlocksDic[id] > RequestBlockDataMinWatchTime) {
                getServerBlockList.Add(id);
            }
        }

        if (getServerBlockList.Count > 0) {
            GetBlocksFromServer(getServerBlockList);
            getServerBlockList.Clear();
        }
    }

    public void SetVisibleBlocks(List<uint> blockIds) {
        // An identical set returns early, which keeps the accumulated timers.
        if (visibleBlocksSet.SetEquals(blockIds)) {
            return;
        }
        visibleBlocksSet.Clear();
        visibleBlocksSet.UnionWith(blockIds);
        deletaList.Clear();

        // Ids that are no longer visible are collected first and removed afterwards, because a
        // dictionary cannot be changed while it is enumerated.
        var enumerator = visibleBlocksDic.GetEnumerator();
        while (enumerator.MoveNext()) {
            uint id = enumerator.Current.Key;
            if (!visibleBlocksSet.Contains(id)) {
                deletaList.Add(id);
            }
        }

        for (int i = 0; i < deletaList.Count; ++i) {
            visibleBlocksDic.Remove(deletaList[i]);
        }

        var setEnumerator = visibleBlocksSet.GetEnumerator();
        while (setEnumerator.MoveNext()) {
            uint id = setEnumerator.Current;
            // Barren blocks stay in the visible set but get no timer, so they are never requested.
            // Blocks that remain visible keep their old timers, and new ones start at 0.
            if (IsBarrenBlock(id)) {
                continue;
            }
            if (!visibleBlocksDic.ContainsKey(id)) {
                visibleBlocksDic.Add(id, 0);
            }
        }
    }

    public void ClearVisibleBlocksData() {
        visibleBlocksDic.Clear();
        visibleBlocksSet.Clear();
        // Clearing the last request set makes the next request go out even if it repeats the
        // previous ids.
        lastGetBlocksSet.Clear();
    }

    public bool IsVisibleBlock(uint blockId) {
        return visibleBlocksSet.Contains(blockId);
    }

    public TileData GetTileData(int x, int y) {
        // A barren block returns null without asking the cache.
        if (IsBarrenBlock(MapBlockData.TileCoord2BlockId(x, y))) {
            return null;
        }
        return cache.GetTileData(x, y);
    }

    bool IsBarrenBlock(uint blockId) {
        bool isBarren = false;
        if (!barrenFlags.TryGetValue(blockId, out isBarren)) {
            isBarren = IsBarrenBlock_Internal(blockId);
            barrenFlags.Add(blockId, isBarren);
        }
        return isBarren;
    }

    bool IsBarrenBlock_Internal(uint blockId) {
        MapTileVO tile = new MapTileVO();
        Coord coord = MapBlockData.BlockId2SubMapCoord(blockId);
        // Scans the block's 16×16 tiles at tile offset 16 * block coordinate. A single missing
        // tile or non-Block tile makes the block not barren.
        for (int yy = 0; yy < 16; ++yy) {
            for (int xx = 0; xx < 16; ++xx) {
                int tx = xx + 16 * coord.x;
                int ty = yy + 16 * coord.y;
                MapTileVO rep = App.ProxyMgr.MapProxy.GetTile(tx, ty, tile);
                if (rep == null || rep.type != MapTileType.Block) {
                    return false;
                }
            }
        }

        return true;
    }

    void GetBlocksFromServer(List<uint> blockIds) {
        // The request is skipped only when the counts are equal and every id was in the previous
        // request. The ids come from dictionary keys and so are unique.
        if (blockIds.Count == lastGetBlocksSet.Count) {
            bool allMatch = true;
            for (int i = 0; i < blockIds.Count; ++i) {
                if (!lastGetBlocksSet.Contains(blockIds[i])) {
                    allMatch = false;
                    break;
                }
            }

            if (allMatch) {
                return;
            }
        }

        lastGetBlocksSet.Clear();
        lastGetBlocksSet.UnionWith(blockIds);
        proto_structs.RqMap msg = RequestVO.Create<proto_structs.RqMap>();
        for (int i = 0; i < blockIds.Count; ++i) {
            uint blockId = blockIds[i];
            proto_structs.BlockUpdateTime bk = new proto_structs.BlockUpdateTime();
            bk.blockId = blockId;
            MapBlockData blockData = cache.GetBlockData(blockId);
            // A block not cached yet sends 0 as its last update time.
            bk.lastUpdatedAt = blockData != null ? blockData.LastUpdateAt : 0;
            msg.blocks.Add(bk);
            msg.blockIds.Add(blockId);
        }

        App.SocketMgr.SendProto<proto_structs.RqMap>(common.RequestId.H_GET_MAP, msg.rqData.seqNum, msg, false);
    }

}


public class TileData {
    public proto_structs.MapCity cityData;
    public proto_structs.MapResource resourceData;
    public proto_structs.MapBossSummonStrongHold allianceBossData;
    public proto_structs.MapTreasure treasureData;
    public proto_structs.MapAllianceTerritory allianceTerritoryData;
    public proto_structs.MapSuperResource superResourceData;
    public proto_structs.MapBossPve bossPveData;
    public proto_structs.MapCapitalBuilding capitalBuildingData;
    public proto_structs.MapCityWarBuilding cityWarBuilding;

    /// <summary>
    /// All four outputs are 0 when there is no resource, no owner or no matching configuration.
    /// </summary>
    public void GetResourceGatherInfo(out uint remainValue, out uint curValue, out uint maxValue, out int remainTime) {
        remainValue = 0;
        curValue = 0;
        remainTime = 0;
        maxValue = 0;
        if (resourceData == null) {
            return;
        }
        if (resourceData.owner == null) {
            return;
        }
        GDSKit.resource_tile rc = GDSKit.resource_tile.GetInstance(MapProxy.getMapResourceKey(resourceData.resourceType), System.Convert.ToInt32(resourceData.resourceLevel));
        if (rc == null) {
            return;
        }

        float spd = (float)resourceData.owner.gatherSpeedEffect;
        // load is the smaller of the remaining amount and the team's carry capacity, minus what
        // was already taken at the start.
        uint load = (resourceData.resourceRemain > resourceData.owner.marchTeamLoad ? resourceData.owner.marchTeamLoad : resourceData.resourceRemain) - (uint)resourceData.owner.startTaken;
        int totalGatherTtime = (int)System.Math.Ceiling(load / spd);//采集完所需时间

        float s1 = App.ProxyMgr.ApplicationProxy.DurationSince(resourceData.owner.takenAt);
        int s = (int)App.ProxyMgr.ApplicationProxy.SecondsSince(resourceData.owner.takenAt);

        remainTime = totalGatherTtime > s ? totalGatherTtime - s : 0;

        // The gathered amount is the speed times the elapsed time, rounded up and capped at load.
        // For example, with 1000 remaining, capacity 600, 100 taken at start, speed 2 and 100
        // elapsed: load is 500 and the total time is 250, so remainTime is 150, remainValue 800,
        // curValue 300 and maxValue 600.
        uint copturedRes = (uint)Mathf.CeilToInt(spd * s1);
        copturedRes = copturedRes > load ? load : copturedRes;
        remainValue = (uint)(resourceData.resourceRemain < copturedRes ? 0 : resourceData.resourceRemain - copturedRes);//采集还剩余资源
        curValue = copturedRes + (uint)resourceData.owner.startTaken;//采集了资源
        maxValue = load + (uint)resourceData.owner.startTaken;
    }
}
