/// <summary>
/// A stronghold's troops: the teams stationed in it (Garrision) or its pool of troops (Troop), with
/// the count against the stronghold's limit.
/// </summary>
public class AllianceStrongHoldGarrisonDialog : PlainDialog
{
    public enum PageType
    {
        Garrision,
        Troop,
    }

    public UILabel lblCount;
    public UIGrid teamGrid;
}
