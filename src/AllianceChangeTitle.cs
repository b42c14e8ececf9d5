/// <summary>
/// Giving an alliance member another rank: the member, the ranks below the player's own, and the
/// confirm button.
/// </summary>
public class AllianceChangeTitle : PlainDialog
{
    public UILabel lblMember;
    public UIGrid titleGrid;
}
