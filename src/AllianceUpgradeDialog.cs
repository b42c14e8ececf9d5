/// <summary>
/// The alliance's level and power, and what its members give to raise it.
/// </summary>
public class AllianceUpgradeDialog : PlainDialog
{
    public UILabel lblLevel;
    public UILabel lblPower;
}
