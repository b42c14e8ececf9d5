/// <summary>
/// Sending troops out of a stronghold's pool: how many are in it.
/// </summary>
public class AllianceStrongHoldTroopDismissDialog : AllianceStrongHoldTroopDialog
{
}
