/// <summary>
/// A player's city on the map: the city, its level and owner with alliance and power.
/// </summary>
public class MapCityInfoView : MapTileInfoView
{
    public UILabel lblLevel;
    public UILabel lblPower;
}
