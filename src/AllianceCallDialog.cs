/// <summary>
/// Summoning an alliance boss: the bosses the alliance can call.
/// </summary>
public class AllianceCallDialog : AllianceBossListDialog
{
}
