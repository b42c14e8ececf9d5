/// <summary>
/// An outer city plot: its kind and whether it is unlocked yet, and the two types it can be built
/// as, military or economy, one chosen at a time.
/// </summary>
public class OuterCityCreateDialog : PlainDialog
{
    public UILabel lblCityType;
    public UILabel lblState;
    public UIToggle tglMilitary;
    public UIToggle tglEconomy;
}
