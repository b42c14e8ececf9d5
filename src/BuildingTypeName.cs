/// <summary>
/// The name CityProxy knows a building type's building by.
/// </summary>
public static class BuildingTypeName
{
    public static string Get(BuildingType type)
    {
        return type.ToString();
    }
}
