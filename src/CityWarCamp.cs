/// <summary>
/// The camp holding a city-war area, as an index of CommonConfig.map_area_occupy_color; the
/// camps' own colours sit at their CampType values.
/// </summary>
public enum CityWarCamp
{
    NEUTRAL = (int)proto_structs.CampType.CAMP_TYPE_NEUTRAL,
}
