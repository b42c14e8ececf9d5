using System.Collections.Generic;
using System;
using proto_structs;

/// <summary>
/// The player's troops that stand in the city (not in a march team or in training), by type and
/// level, as the UNIT_LIST response gives them; and the troop names, counters and capacity.
/// </summary>
public class TroopProxy : Proxy
{
    /// <summary>
    /// The four troop types; the number is the type's part of a troop item's parameter. The
    /// lower-case names are the troop names of the tables and the scripts.
    /// </summary>
    public enum TroopType
    {
        None = 0,
        Infantry = 1,
        PikeMan = 2,
        Archer = 3,
        Cavalry = 4,
    }

    private Dictionary<TroopType, Dictionary<int, ulong>> mAvailableTroops = new Dictionary<TroopType, Dictionary<int, ulong>>();

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.UNIT_LIST, OnRpUnitList);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.UNIT_LIST, OnRpUnitList);
        mAvailableTroops.Clear();
    }

    public Dictionary<TroopType, Dictionary<int, ulong>> AvailableTroops
    {
        get { return mAvailableTroops; }
    }

    public ulong OwnedAllTroopCount
    {
        get
        {
            ulong count = 0;
            foreach (Dictionary<int, ulong> levels in mAvailableTroops.Values)
            {
                foreach (ulong quantity in levels.Values)
                {
                    count += quantity;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Troops the city can hold: the troop capacity of the four camps at their levels.
    /// </summary>
    public ulong TroopCapacity
    {
        get
        {
            CityProxy cityProxy = App.ProxyMgr.CityProxy;
            ulong capacity = 0;
            Building camp = cityProxy.MaxLevelBuidingByBuildName("infantrycamp");
            if (camp != null && camp.level > 0)
            {
                capacity += (ulong)GDSKit.building_infantrycamp.GetInstance((int)camp.level).troop_capacity;
            }
            camp = cityProxy.MaxLevelBuidingByBuildName("pikemancamp");
            if (camp != null && camp.level > 0)
            {
                capacity += (ulong)GDSKit.building_pikemancamp.GetInstance((int)camp.level).troop_capacity;
            }
            camp = cityProxy.MaxLevelBuidingByBuildName("archercamp");
            if (camp != null && camp.level > 0)
            {
                capacity += (ulong)GDSKit.building_archercamp.GetInstance((int)camp.level).troop_capacity;
            }
            camp = cityProxy.MaxLevelBuidingByBuildName("cavalrycamp");
            if (camp != null && camp.level > 0)
            {
                capacity += (ulong)GDSKit.building_cavalrycamp.GetInstance((int)camp.level).troop_capacity;
            }
            return capacity;
        }
    }

    /// <summary>
    /// Troops a camp trains at once: the train capacity of the camp of that name at its highest
    /// level; 0 while it is not built.
    /// </summary>
    public ulong GetTrainCapacity(string campName)
    {
        Building camp = App.ProxyMgr.CityProxy.MaxLevelBuidingByBuildName(campName);
        if (camp == null || camp.level == 0)
        {
            return 0;
        }
        switch (campName)
        {
            case "infantrycamp":
                return (ulong)GDSKit.building_infantrycamp.GetInstance((int)camp.level).train_capacity;
            case "pikemancamp":
                return (ulong)GDSKit.building_pikemancamp.GetInstance((int)camp.level).train_capacity;
            case "archercamp":
                return (ulong)GDSKit.building_archercamp.GetInstance((int)camp.level).train_capacity;
            case "cavalrycamp":
                return (ulong)GDSKit.building_cavalrycamp.GetInstance((int)camp.level).train_capacity;
        }
        return 0;
    }

    private void SetAvailable(TroopType type, int level, ulong quantity)
    {
        Dictionary<int, ulong> levels;
        if (!mAvailableTroops.TryGetValue(type, out levels))
        {
            levels = new Dictionary<int, ulong>();
            mAvailableTroops.Add(type, levels);
        }
        levels[level] = quantity;
    }

    /// <summary>
    /// Troops of the type and level standing in the city, which may be dismissed.
    /// </summary>
    public ulong GetMaxCanDismissTroopCount(string troopName, int troopLevel)
    {
        Dictionary<int, ulong> levels;
        ulong quantity;
        if (!mAvailableTroops.TryGetValue(GetTroopTypeByString(troopName), out levels) || !levels.TryGetValue(troopLevel, out quantity))
        {
            return 0;
        }
        return quantity;
    }

    /// <summary>
    /// The highest level of the type with troops enough in the city to fill a general's
    /// leadership; 0 when no level has.
    /// </summary>
    public int GetAvaliableMaxLevelTroop(TroopType type, long leadership)
    {
        int maxLevel = 0;
        Dictionary<int, ulong> levels;
        if (!mAvailableTroops.TryGetValue(type, out levels))
        {
            return maxLevel;
        }
        foreach (KeyValuePair<int, ulong> level in levels)
        {
            if ((long)level.Value >= leadership && level.Key > maxLevel)
            {
                maxLevel = level.Key;
            }
        }
        return maxLevel;
    }

    /// <summary>
    /// Sends a training (H_TRAIN_UNIT or H_INSTANCE_TRAIN_UNIT) or a dismissal (H_DISSMISS_UNIT) of
    /// quantity troops of the type and level; the server answers with the troop list.
    /// </summary>
    public void RequestTraining(common.RequestId requestId, string type, int level, ulong quantity, SocketMgr.SuccessCallback callback = null)
    {
        RqTraining rq = RequestVO.Create<RqTraining>();
        rq.type = type;
        rq.level = level;
        rq.quantity = quantity;
        rq.cityId = App.ProxyMgr.CityProxy.city.id;
        App.SocketMgr.SendProto(requestId, rq.rqData.seqNum, rq, true, callback);
    }

    public string GetDi18nTroopName(string typeName, int troopLevel)
    {
        return DI18n.T("troop." + typeName + "_" + troopLevel + ".name");
    }

    /// <summary>
    /// The troop a camp trains: "infantrycamp" trains "infantry".
    /// </summary>
    public static string GetTroopType(string buildingName)
    {
        return buildingName.EndsWith("camp") ? buildingName.Substring(0, buildingName.Length - "camp".Length) : buildingName;
    }

    /// <summary>
    /// The type of a troop name in any case; None for a name that is no troop type.
    /// </summary>
    public static TroopType GetTroopTypeByString(string troopName)
    {
        TroopType type;
        if (string.IsNullOrEmpty(troopName) || !Enum.TryParse(troopName, true, out type))
        {
            return TroopType.None;
        }
        return type;
    }

    public static string GetTroopSpritename(int troopLevel)
    {
        return "troop_level_" + troopLevel;
    }

    /// <summary>
    /// 1 when the first troop counters the second, -1 when the second counters the first, else 0:
    /// cavalry beats infantry, infantry beats pikemen, pikemen beat cavalry; archers are neutral.
    /// </summary>
    public static int GetTroopBuff(string troopName, string enemyTroopName)
    {
        TroopType type = GetTroopTypeByString(troopName);
        TroopType enemyType = GetTroopTypeByString(enemyTroopName);
        if (Counters(type, enemyType))
        {
            return 1;
        }
        if (Counters(enemyType, type))
        {
            return -1;
        }
        return 0;
    }

    private static bool Counters(TroopType type, TroopType other)
    {
        return (type == TroopType.Cavalry && other == TroopType.Infantry) ||
               (type == TroopType.Infantry && other == TroopType.PikeMan) ||
               (type == TroopType.PikeMan && other == TroopType.Cavalry);
    }

    void OnRpUnitList(object rp)
    {
        RpUnitList unitList = rp as RpUnitList;
        mAvailableTroops.Clear();
        SetAvailable(TroopType.Infantry, unitList.infantry);
        SetAvailable(TroopType.PikeMan, unitList.pikeman);
        SetAvailable(TroopType.Archer, unitList.archer);
        SetAvailable(TroopType.Cavalry, unitList.cavalry);
        App.EventMgr.Post(EventId.UnitListReceived, null);
    }

    private void SetAvailable(TroopType type, Unit unit)
    {
        if (unit == null)
        {
            return;
        }
        foreach (LevelInfo level in unit.LevelList)
        {
            SetAvailable(type, level.Level, level.count);
        }
    }
}
