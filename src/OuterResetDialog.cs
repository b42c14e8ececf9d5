/// <summary>
/// Rebuilding an outer city as another kind: its kind now.
/// </summary>
public class OuterResetDialog : PlainDialog
{
    public UILabel lblCityType;
}
