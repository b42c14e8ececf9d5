/// <summary>
/// The troops a stronghold lost in a battle: how many.
/// </summary>
public class AllianceStrongHoldTroopDialog : PlainDialog
{
    public UILabel lblCount;
}
