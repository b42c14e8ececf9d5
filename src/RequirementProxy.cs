using System.Collections.Generic;

/// <summary>
/// Whether a building may go up to a level: no building passes the fortress, and the city must
/// hold the food, wood and silver the level costs (city_building).
/// </summary>
public class RequirementProxy : Proxy
{
    public class CheckResult
    {
        /// <summary>
        /// One condition: the building (or resource) it names and the level (or amount) needed.
        /// </summary>
        public class DependencyStatus
        {
            public string name;
            public long need;
            public bool isOk;
        }

        public bool isOk = true;
        public List<DependencyStatus> dependencies = new List<DependencyStatus>();
    }

    private const string FORTRESS = "fortress";

    public CheckResult CheckBuildingReq(string buildingName, int level, uint slot)
    {
        CheckResult result = new CheckResult();
        CityProxy cityProxy = App.ProxyMgr.CityProxy;
        if (!GDSKit.city_building.HasInstance(buildingName, level))
        {
            result.isOk = false;
            return result;
        }
        if (buildingName != FORTRESS)
        {
            Add(result, FORTRESS, level, cityProxy.GetFortressLevel() >= level);
        }
        GDSKit.city_building gds = GDSKit.city_building.GetInstance(buildingName, level);
        AddResource(result, CityProxy.ResType.FOOD, "food", gds.need_food);
        AddResource(result, CityProxy.ResType.WOOD, "wood", gds.need_wood);
        AddResource(result, CityProxy.ResType.SILVER, "silver", gds.need_silver);
        return result;
    }

    private static void AddResource(CheckResult result, CityProxy.ResType type, string name, float need)
    {
        if (need <= 0)
        {
            return;
        }
        Add(result, name, (long)need, App.ProxyMgr.CityProxy.GetResource(type) >= need);
    }

    private static void Add(CheckResult result, string name, long need, bool ok)
    {
        CheckResult.DependencyStatus status = new CheckResult.DependencyStatus();
        status.name = name;
        status.need = need;
        status.isOk = ok;
        result.dependencies.Add(status);
        result.isOk = result.isOk && ok;
    }
}
