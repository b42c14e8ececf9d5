using System.Collections.Generic;
using System;
using proto_structs;

/// <summary>
/// The alliance's territory buildings (flags, strongholds, ...) by id, as ALLIANCE_TERRITORY_LIST
/// gives them (posts AllianceTrerritoryListUpdate), and the state of the march teams sent to
/// them: a team stations at a building while its territory march encamps there.
/// </summary>
public class AllianceTerritoryProxy : Proxy
{
    public enum TeamStatus
    {
        None,
        Construnction,
        Repair,
        Station,
        StrongHoldStation,
    }

    public const string STRONGHOLD_TYPE = "stronghold";
    public const string FLAG_TYPE = "flag";

    private Dictionary<string, AllianceTerritory> mTerritories = new Dictionary<string, AllianceTerritory>();
    /// <summary>
    /// Where the player last chose to build a territory building.
    /// </summary>
    public Coord buildBuildingPos;
    private RpAllianceTerritoryRankInfo mRankInfo;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_TERRITORY_LIST, OnRpAllianceTerritoryList);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_TERRITORY_RANK_INFO, OnRpAllianceTerritoryRankInfo);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_TERRITORY_LIST, OnRpAllianceTerritoryList);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_TERRITORY_RANK_INFO, OnRpAllianceTerritoryRankInfo);
        mRankInfo = null;
        mTerritories.Clear();
        buildBuildingPos = default(Coord);
    }

    public AllianceTerritory GetTerritoryStausBuyId(string territoryId)
    {
        AllianceTerritory territory;
        return territoryId != null && mTerritories.TryGetValue(territoryId, out territory) ? territory : null;
    }

    public static string GetAllianceBuildingName(string type)
    {
        return DI18n.T("alliance_building." + type + ".name");
    }

    public static string GetAllianceBuildingIconName(string type)
    {
        return "alliance_building_icon_" + type;
    }

    public string GetAllianceBuildingNameByCoord(Coord coord)
    {
        AllianceTerritory territory = GetTerritoryAt(coord.x, coord.y);
        return territory == null ? string.Empty : GetAllianceBuildingName(territory.type);
    }

    public bool IsStrongHoldType(string type)
    {
        return type == STRONGHOLD_TYPE;
    }

    public int GetAllianceFlagCount()
    {
        int count = 0;
        foreach (AllianceTerritory territory in mTerritories.Values)
        {
            if (territory.type == FLAG_TYPE)
            {
                count++;
            }
        }
        return count;
    }

    public bool IsFinishConstruction(AllianceTerritory territory, GDSKit.alliance_building gds)
    {
        return territory != null && territory.completed;
    }

    /// <summary>
    /// A building's endurance now: what it had at updatedAt (server seconds) plus recover an hour
    /// since, raised by the buff (in ten-thousandths), up to the limit.
    /// </summary>
    public int GetCurrEndsure(int limit, int endurance, ulong updatedAt, uint buffIn10K, int recover)
    {
        double hours = App.ProxyMgr.ApplicationProxy.SecondsSince(updatedAt) / 3600.0;
        double current = endurance + recover * (1 + buffIn10K / 10000.0) * hours;
        return (int)Math.Min(limit, current);
    }

    public ulong GetStrongHoldGarrisonArmLimit()
    {
        return (ulong)GDSKit.alliance_building.GetInstance(STRONGHOLD_TYPE).garrison_limit;
    }

    /// <summary>
    /// The player stands in the range of one of the alliance's finished buildings.
    /// </summary>
    public bool IsInTerritoryArea()
    {
        RpCity city = App.ProxyMgr.CityProxy.city;
        if (city == null)
        {
            return false;
        }
        foreach (AllianceTerritory territory in mTerritories.Values)
        {
            if (!territory.completed || !GDSKit.alliance_building.HasInstance(territory.type))
            {
                continue;
            }
            int range = GDSKit.alliance_building.GetInstance(territory.type).range;
            if (Math.Abs((int)city.x - territory.x) <= range && Math.Abs((int)city.y - territory.y) <= range)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The player's march team encamped at the building, or empty.
    /// </summary>
    public string GetStationMarchTeam(AllianceTerritory territory)
    {
        foreach (MarchVO vo in App.ProxyMgr.MarchProxy.Marches.Values)
        {
            MarchInfo march = vo.MarchInfo;
            if (march.to.x == territory.x && march.to.y == territory.y && march.marchType == MarchType.ALLIANCE_TERRITORY_MARCH
                && march.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP)
            {
                return march.marchTeamId;
            }
        }
        return string.Empty;
    }

    public bool HasMarchTeamStation(AllianceTerritory territory)
    {
        return !string.IsNullOrEmpty(GetStationMarchTeam(territory));
    }

    public bool IsMarchTeamEncamp(AllianceTerritory territory, string marchTeamId)
    {
        return !string.IsNullOrEmpty(marchTeamId) && GetStationMarchTeam(territory) == marchTeamId;
    }

    /// <summary>
    /// The team encamps at one of the alliance's finished strongholds.
    /// </summary>
    public bool CheckIsStrongHoldStation(MarchTeam team)
    {
        if (team == null)
        {
            return false;
        }
        MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(team.marchTeamId);
        if (march == null || march.MarchInfo.marchType != MarchType.ALLIANCE_TERRITORY_MARCH ||
            march.MarchInfo.marchStatus != MarchStatus.MARCH_STATUS_ENCAMP)
        {
            return false;
        }
        AllianceTerritory territory = GetTerritoryAt((int)march.MarchInfo.to.x, (int)march.MarchInfo.to.y);
        return territory != null && territory.completed && IsStrongHoldType(territory.type);
    }

    /// <summary>
    /// What a territory march does at its building: builds it while unfinished, repairs it while
    /// worn, otherwise stations there.
    /// </summary>
    public TeamStatus GetMarchTeamTerritoryStatus(MarchTeam team, MarchVO march)
    {
        AllianceTerritory territory = GetTerritoryAt((int)march.MarchInfo.to.x, (int)march.MarchInfo.to.y);
        if (territory == null)
        {
            return TeamStatus.None;
        }
        if (!territory.completed)
        {
            return TeamStatus.Construnction;
        }
        GDSKit.alliance_building gds = GDSKit.alliance_building.GetInstance(territory.type);
        if (GetCurrEndsure(gds.endure_limit, territory.endurance, territory.enduranceUpdatedAt, territory.enduBuffIn10K, gds.endure_recover) < gds.endure_limit)
        {
            return TeamStatus.Repair;
        }
        return IsStrongHoldType(territory.type) ? TeamStatus.StrongHoldStation : TeamStatus.Station;
    }

    /// <summary>
    /// The text key of a march sent to a territory building: building it, repairing it, or
    /// attacking another alliance's.
    /// </summary>
    public string GetTerritoryMarchAttackDesc(MarchInfo march)
    {
        AllianceTerritory territory = GetTerritoryAt((int)march.to.x, (int)march.to.y);
        if (territory == null)
        {
            return "dialog.march_alliance_territory_attack";
        }
        if (!territory.completed)
        {
            return "dialog.march_alliance_territory_build";
        }
        return "dialog.march_alliance_territory_station";
    }

    private AllianceTerritory GetTerritoryAt(int x, int y)
    {
        foreach (AllianceTerritory territory in mTerritories.Values)
        {
            if (territory.x == x && territory.y == y)
            {
                return territory;
            }
        }
        return null;
    }

    void OnRpAllianceTerritoryList(object rp)
    {
        RpAllianceTerritoryList list = rp as RpAllianceTerritoryList;
        mTerritories.Clear();
        foreach (AllianceTerritory territory in list.territoryList)
        {
            mTerritories[territory.id] = territory;
        }
        App.EventMgr.Post(EventId.AllianceTrerritoryListUpdate);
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
    /// Troops in the stronghold, over all the teams garrisoned there, or the player's own only.
    /// </summary>
    public ulong CountTotalStrongHoldArmyNum(AllianceStronghold stronghold, bool mineOnly = false)
    {
        ulong count = 0;
        if (stronghold == null)
        {
            return count;
        }
        foreach (MarchTeam team in stronghold.teams)
        {
            if (mineOnly && App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId) == null)
            {
                continue;
            }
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

    /// <summary>
    /// Builds a building of the type where the player chose (buildBuildingPos).
    /// </summary>
    public void ReqCreateBuilding(string type, SocketMgr.SuccessCallback sc)
    {
        RqCreateAllianceTerritory rq = RequestVO.Create<RqCreateAllianceTerritory>();
        rq.type = type;
        rq.x = (uint)buildBuildingPos.x;
        rq.y = (uint)buildBuildingPos.y;
        App.SocketMgr.SendProto(common.RequestId.H_POST_CREATE_ALLIANCE_TERRITORY, rq.rqData.seqNum, rq, true, sc);
    }

    public void ReqDeleteBuilding(string territoryId, uint x, uint y)
    {
        RqDeleteAllianceTerritory rq = RequestVO.Create<RqDeleteAllianceTerritory>();
        rq.territoryId = territoryId;
        rq.x = x;
        rq.y = y;
        App.SocketMgr.SendProto(common.RequestId.H_POST_DELETE_ALLIANCE_TERRITORY, rq.rqData.seqNum, rq, true);
    }
}
