/// <summary>
/// The items the alliance's bosses dropped, to share out.
/// </summary>
public class AllianceDropItemDialog : AllianceBossListDialog
{
}
