/// <summary>
/// A march coming at the player's city: the attacker, where from and when it arrives.
/// </summary>
public class AttackersDetailDialog : PlainDialog
{
    public UILabel lblAttacker;
    public UILabel lblFrom;
    public UILabel lblTime;
}
