/// <summary>
/// The alliance's bosses now summoned.
/// </summary>
public class AllianceMonsterListDialog : AllianceBossListDialog
{
}
