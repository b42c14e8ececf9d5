/// <summary>
/// A super resource tile on the map: its level, the resource left and the alliance holding it.
/// </summary>
public class MapSuperResourceView : MapTileInfoView
{
    public UILabel lblRemain;
}
