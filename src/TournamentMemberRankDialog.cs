/// <summary>
/// A tournament's ranking of the members of the player's alliance.
/// </summary>
public class TournamentMemberRankDialog : TournamentRankListDialog
{
}
