using proto_structs;

/// <summary>
/// The territory responses whose contents AllianceTerritoryProxy keeps, the stronghold troop
/// counts, and the requests that carry arguments.
/// </summary>
public partial class AllianceTerritoryProxy
{
    private RpAllianceTerritoryRankInfo mRankInfo;

    partial void RegisterDataListeners(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_TERRITORY_LIST, OnRpAllianceTerritoryList);
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_TERRITORY_RANK_INFO, OnRpAllianceTerritoryRankInfo);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_TERRITORY_LIST, OnRpAllianceTerritoryList);
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_TERRITORY_RANK_INFO, OnRpAllianceTerritoryRankInfo);
            mRankInfo = null;
        }
    }

    void OnRpAllianceTerritoryList(object rp)
    {
        RpAllianceTerritoryList list = rp as RpAllianceTerritoryList;
        mTerritories.Clear();
        foreach (AllianceTerritory territory in list.territoryList)
        {
            mTerritories[territory.id] = territory;
        }
        App.EventMgr.Post(EventId.AllianceTrerritoryListUpdate, list);
    }

    void OnRpAllianceTerritoryRankInfo(object rp)
    {
        mRankInfo = rp as RpAllianceTerritoryRankInfo;
        App.EventMgr.Post(EventId.AllianceTerritoryRankInfoUpdate, mRankInfo);
    }

    public bool IsTerritoryRankRewardNotClaimed()
    {
        return mRankInfo != null && mRankInfo.canClaim && !mRankInfo.claimed;
    }

    /// <summary>
    /// Troops in the stronghold, over all the teams garrisoned there.
    /// </summary>
    public ulong CountTotalStrongHoldArmyNum(AllianceStronghold stronghold)
    {
        ulong count = 0;
        if (stronghold == null)
        {
            return count;
        }
        foreach (MarchTeam team in stronghold.teams)
        {
            foreach (General general in team.generalList)
            {
                count += general.unitQty;
            }
        }
        return count;
    }

    /// <summary>
    /// Troops in a unit list, over all types and levels.
    /// </summary>
    public ulong CountStrongHoldGarrisonNum(RpUnitList units)
    {
        ulong count = 0;
        foreach (Unit unit in new Unit[] { units.infantry, units.pikeman, units.archer, units.cavalry })
        {
            if (unit == null)
            {
                continue;
            }
            foreach (LevelInfo level in unit.LevelList)
            {
                count += level.count;
            }
        }
        return count;
    }

    public void ReqDeleteBuilding(string territoryId, int x, int y)
    {
        RqDeleteAllianceTerritory rq = RequestVO.Create<RqDeleteAllianceTerritory>();
        rq.territoryId = territoryId;
        rq.x = x;
        rq.y = y;
        App.SocketMgr.SendProto(common.RequestId.H_POST_DELETE_ALLIANCE_TERRITORY, rq.rqData.seqNum, rq, true);
    }
}
