/// <summary>
/// A treasure on the map: who holds it and how many attacks it has taken.
/// </summary>
public class MapTreasureView : MapTileInfoView
{
    public UILabel lblAttackTimes;
}
