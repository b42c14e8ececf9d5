/// <summary>
/// A tournament's ranking of alliances (total or of the player's tier).
/// </summary>
public class TournamentAllianceRankDialog : TournamentRankListDialog
{
}
