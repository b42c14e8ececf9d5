/// <summary>
/// The arena team: whether it is set and its power.
/// </summary>
public class ArenaTeamDialog : PlainDialog
{
    public UILabel lblPower;
}
