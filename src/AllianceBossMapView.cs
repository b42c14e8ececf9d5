/// <summary>
/// An alliance boss summoned on the map: the boss and the alliance that summoned it.
/// </summary>
public class AllianceBossMapView : MapTileInfoView
{
}
