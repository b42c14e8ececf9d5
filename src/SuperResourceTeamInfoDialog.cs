/// <summary>
/// The teams of the player gathering at super resource tiles: how many gather now.
/// </summary>
public class SuperResourceTeamInfoDialog : PlainDialog
{
    public UILabel lblCount;
}
