/// <summary>
/// Buildings change their look every few levels: the display level names the model and icon of a
/// building level.
/// </summary>
public static class BuildingUtils
{
    /// <summary>
    /// Levels a model stands for.
    /// </summary>
    const int LEVELS_PER_DISPLAY_LEVEL = 5;

    /// <summary>
    /// Levels 1-5 show the first model, 6-10 the second, and so on; level 0 shows the first.
    /// </summary>
    public static int BuildingLevel2DispLevel(string buildingName, long level)
    {
        if (level < 1)
        {
            return 1;
        }
        return (int)((level - 1) / LEVELS_PER_DISPLAY_LEVEL) + 1;
    }

    /// <summary>
    /// The display level of a building of the city view.
    /// </summary>
    public static int CityBuildingLevel2DispLevel(string buildingName, long level)
    {
        return BuildingLevel2DispLevel(buildingName.ToLower(), level);
    }
}
