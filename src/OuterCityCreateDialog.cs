/// <summary>
/// An outer city plot: its kind and whether it is unlocked yet.
/// </summary>
public class OuterCityCreateDialog : PlainDialog
{
    public UILabel lblCityType;
    public UILabel lblState;
}
