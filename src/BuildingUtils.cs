/// <summary>
/// The display level of a building: the level its art and icons are drawn for. Every level has its
/// own art; where a level has none, the callers fall back to the art of level 1.
/// </summary>
public static class BuildingUtils
{
    public static int BuildingLevel2DispLevel(string buildingName, uint level)
    {
        return (int)level;
    }

    public static int CityBuildingLevel2DispLevel(string buildingName, uint level)
    {
        return BuildingLevel2DispLevel(buildingName, level);
    }
}
