/// <summary>
/// The ranking of the damage done to the alliance's bosses.
/// </summary>
public class AllianceBossRankDialog : AllianceBossListDialog
{
}
