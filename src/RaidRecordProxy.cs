/*
 * Caches the server's raid records for map tiles and answers whether a tile is still cooling down.
 * The socket handler is registered in DoInit, which also creates the record dictionary, and
 * removed in DoDestroy. Each RAID_RECORD_LIST response merges its records into the cache by tile
 * position, raises the highest common-PVE and super-PVE levels seen, and posts RaidRecordUpdated.
 * IsInCoolDown adds the level's configured refresh time to a record's creation time and compares
 * the result with the server clock.
 */
using System.Collections.Generic;
using proto_structs;
using common;

public class RaidRecordProxy : Proxy
{
    /// <summary>
    /// Keyed by PosToKey; entries are overwritten by later responses for the same tile and are
    /// never removed by this class.
    /// </summary>
    private Dictionary<int, RaidRecord> _raidRecList;
    private int m_currPveRaidProcess;
    private int m_currSuperPveRaidProcess;

    public int PveRaidProcess
    {
        get { return m_currPveRaidProcess; }
    }

    public int SuperPveRaidProcess
    {
        get { return m_currSuperPveRaidProcess; }
    }

    public RaidRecordProxy()
    { }

    public override void DoInit()
    {
        _raidRecList = new Dictionary<int, RaidRecord>();
        RegisterNetworkHandlers();
    }

    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
    }
    public void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(ResponseId.RAID_RECORD_LIST, OnRpRaidRecordList);
    }

    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(ResponseId.RAID_RECORD_LIST, OnRpRaidRecordList);
    }

    /// <summary>
    /// Packs a tile position into one int, e.g. (12, 345) gives 120345; keys stay distinct only
    /// while y is below 10000.
    /// </summary>
    private int PosToKey(uint x, uint y)
    {
        int key = (int)x * 10000 + (int)y;
        return key;
    }

    public bool IsInCoolDown(MapTileType type, uint x, uint y, int level, out ulong endAt)
    {
        bool inCoolDown = false;
        ulong coldDown = 0;
        // The refresh time comes from the PVE or super-PVE config for this level; any other tile
        // type keeps 0, so endAt equals createdAt.
        if (type == MapTileType.PVE)
            coldDown = (ulong)GDSKit.pve_configuration.GetInstance("pvetile" + level).refresh_time;
        else if(type ==MapTileType.SuperPVE)
            coldDown = (ulong)GDSKit.super_pve_configuration.GetInstance("super_pvetile" + level).refresh_time;

        int key = PosToKey(x, y);
        if (!_raidRecList.ContainsKey(key))
        {
            endAt = 0;
            return inCoolDown;
        }

        RaidRecord currRaidRecord = _raidRecList[key];
        if (currRaidRecord == null)
        {
            endAt = 0;
            return inCoolDown;
        }

        // Example: createdAt 1000 and refresh_time 300 give endAt 1300, so the tile counts as
        // cooling down while server time is below 1300.
        endAt = currRaidRecord.createdAt + coldDown;
        inCoolDown = endAt > App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        return inCoolDown;
    }

    public RaidRecord GetRaidRecord(uint x, uint y)
    {
        int key = PosToKey(x,y);
        if (!_raidRecList.ContainsKey(key))
        {
            return null;
        }
        return _raidRecList[key];
    }

    private void OnRpRaidRecordList(object vo)
    {
        RpRaidRecordList recordList = vo as RpRaidRecordList;
        
        for (var i = 0; i < recordList.recList.Count; i++)
        {
            RaidRecord recordVo = recordList.recList[i];
            int key = PosToKey(recordVo.x, recordVo.y);
            _raidRecList[key] = recordVo;

            if (recordVo.type == PveType.COMMON_PVE)
            {
                // These values only ever rise, so they hold the highest level of each raid type
                // received so far.
                if (recordVo.level > m_currPveRaidProcess)
                    m_currPveRaidProcess = (int)recordVo.level;
            }
            else if (recordVo.type == PveType.SUPER_PVE)
            {
                if (recordVo.level > m_currSuperPveRaidProcess)
                    m_currSuperPveRaidProcess = (int)recordVo.level;
            }
            
        }
        App.EventMgr.Post(EventId.RaidRecordUpdated, null);
    }
}
