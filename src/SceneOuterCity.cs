/// <summary>
/// One of the player's outer cities, entered with the city's index: its view loads the buildings of
/// the city's slots as the city's does, and the server is asked for them
/// (H_GET_SATELLITE_CITY_BUILDING_LIST), whose list reloads those it changed.
/// </summary>
public class SceneOuterCity : SceneCity
{
    protected override string ViewPrefabName
    {
        get { return "OuterCityView"; }
    }

    protected override void OnEnter(object arg)
    {
        OuterCityView.Current.outerCityIndex = (int)arg;
        LoadBuildings();
        App.ProxyMgr.OuterCityProxy.RequestBuildingList((int)arg);
    }

    protected override BuildingManager Manager
    {
        get { return OuterCityView.Current != null ? OuterCityView.Current.buildingManager : null; }
    }

    protected override void FillBuildings()
    {
        mBuildings.Clear();
        foreach (var pair in App.ProxyMgr.OuterCityProxy.GetBuildingsByOuterCityIndex(OuterCityView.Current.outerCityIndex))
        {
            mBuildings[pair.Key] = pair.Value;
        }
    }
}
