using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The satellite (outer) cities around the main city. Their state and type come with the city
/// (RpCity.satelliteCities, the first city first); their buildings stand in the building list
/// under slot ids from OUTER_CITY_SLOT_BASE up: city index times the base, plus the building's
/// place in that city.
/// </summary>
public class OuterCityProxy : Proxy
{
    public enum OuterCityState
    {
        NotUnlocak,
        UnlockUnCreated,
        Created,
    }

    public const uint OUTER_CITY_SLOT_BASE = 1000;

    public static bool IsSlotInOuterCity(uint slot)
    {
        return slot >= OUTER_CITY_SLOT_BASE;
    }

    public bool IsSlotInOuterCityByType(uint slot)
    {
        return IsSlotInOuterCity(slot);
    }

    public bool IsSlotInMainCity(uint slot)
    {
        return !IsSlotInOuterCity(slot);
    }

    public int SlotIDToCityIndex(uint slot)
    {
        return (int)(slot / OUTER_CITY_SLOT_BASE);
    }

    public uint SlotIDToBuildIndex(uint slot)
    {
        return slot % OUTER_CITY_SLOT_BASE;
    }

    public static JobVO.JobType GetSlotJobType(uint slot)
    {
        return IsSlotInOuterCity(slot) ? JobVO.JobType.SatelliteCityBuilding : JobVO.JobType.Building;
    }

    /// <summary>
    /// The buildings only satellite cities have are the "secondary_" ones.
    /// </summary>
    public bool IsBuildNameInOuterCity(string buildingName)
    {
        return buildingName.StartsWith("secondary_");
    }

    /// <summary>
    /// The type of the satellite city at the index (from 1); SATELLITECITY_TYPE_NONE for one the
    /// city does not have yet.
    /// </summary>
    public SatelliteCityType GetCityType(int cityIndex)
    {
        RpCity city = App.ProxyMgr.CityProxy.city;
        if (city == null || cityIndex < 1 || cityIndex > city.satelliteCities.Count)
        {
            return SatelliteCityType.SATELLITECITY_TYPE_NONE;
        }
        return city.satelliteCities[cityIndex - 1].satelliteCityType;
    }

    /// <summary>
    /// A city with no type is still locked; one unlocked whose type is not chosen is not built.
    /// </summary>
    public OuterCityState GetOuterCityState(int cityIndex)
    {
        SatelliteCityType type = GetCityType(cityIndex);
        if (type == SatelliteCityType.SATELLITECITY_TYPE_NONE)
        {
            return OuterCityState.NotUnlocak;
        }
        return type == SatelliteCityType.CITY_TYPE_NONE ? OuterCityState.UnlockUnCreated : OuterCityState.Created;
    }

    /// <summary>
    /// Satellite cities open at the player level of the first one.
    /// </summary>
    public bool CanUnlockOuterCity()
    {
        return App.ProxyMgr.PlayerProxy.player.level >= GDSKit.function_unlock.GetInstance("secondary_city1").player_level;
    }

    public int GetOuterCityCount()
    {
        RpCity city = App.ProxyMgr.CityProxy.city;
        return city == null ? 0 : city.satelliteCities.Count;
    }

    public bool HasOuterCity()
    {
        RpCity city = App.ProxyMgr.CityProxy.city;
        if (city == null)
        {
            return false;
        }
        for (int i = 1; i <= city.satelliteCities.Count; i++)
        {
            if (GetOuterCityState(i) == OuterCityState.Created)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the satellite city at the index as a city of the type (H_POST_BUILD_SATELLITE_CITY);
    /// the city and its buildings come back changed.
    /// </summary>
    public void BuildOuterCity(int cityIndex, SatelliteCityType type, SocketMgr.SuccessCallback successCallback = null)
    {
        RqBuildSatelliteCity rq = RequestVO.Create<RqBuildSatelliteCity>();
        rq.cityId = App.ProxyMgr.CityProxy.city.id;
        rq.satelliteCityPos = cityIndex;
        rq.satelliteCityType = type;
        App.SocketMgr.SendProto(common.RequestId.H_POST_BUILD_SATELLITE_CITY, rq.rqData.seqNum, rq, true, successCallback);
    }

    /// <summary>
    /// Asks for the buildings of the satellite city at the index (H_GET_SATELLITE_CITY_BUILDING_LIST),
    /// which come in the city's building list.
    /// </summary>
    public void RequestBuildingList(int cityIndex)
    {
        RqSatelliteCityBuildingList rq = RequestVO.Create<RqSatelliteCityBuildingList>();
        rq.cityId = App.ProxyMgr.CityProxy.city.id;
        rq.satelliteCityPos = cityIndex;
        App.SocketMgr.SendProto(common.RequestId.H_GET_SATELLITE_CITY_BUILDING_LIST, rq.rqData.seqNum, rq);
    }

    public Dictionary<uint, Building> GetBuildingsByOuterCityIndex(int cityIndex)
    {
        Dictionary<uint, Building> buildings = new Dictionary<uint, Building>();
        Dictionary<uint, Building> all = App.ProxyMgr.CityProxy.bdlist;
        if (all == null)
        {
            return buildings;
        }
        foreach (KeyValuePair<uint, Building> pair in all)
        {
            if (IsSlotInOuterCity(pair.Key) && SlotIDToCityIndex(pair.Key) == cityIndex)
            {
                buildings.Add(pair.Key, pair.Value);
            }
        }
        return buildings;
    }

    public Building GetBuildingByOuterCityIndexAndName(int cityIndex, string buildingName)
    {
        foreach (Building building in GetBuildingsByOuterCityIndex(cityIndex).Values)
        {
            if (building.name == buildingName)
            {
                return building;
            }
        }
        return null;
    }
}
