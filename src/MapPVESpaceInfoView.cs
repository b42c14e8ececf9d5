/// <summary>
/// A PVE tile on the map: its monsters' name and level.
/// </summary>
public class MapPVESpaceInfoView : MapTileInfoView
{
    public UILabel lblLevel;
}
