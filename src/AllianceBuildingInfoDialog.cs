/// <summary>
/// An alliance building: its name, place and endurance against its limit, and whether it is built.
/// </summary>
public class AllianceBuildingInfoDialog : PlainDialog
{
    public UILabel lblCoord;
    public UILabel lblEndurance;
    public UILabel lblState;
}
