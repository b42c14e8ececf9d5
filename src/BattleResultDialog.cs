/// <summary>
/// The end of a battle: won or lost, the two sides and the glory each took.
/// </summary>
public class BattleResultDialog : PlainDialog
{
    public UILabel lblAttacker;
    public UILabel lblDefender;
    public UILabel lblAttackerFeats;
    public UILabel lblDefenderFeats;
    public UnityEngine.GameObject objWin;
    public UnityEngine.GameObject objLose;
}
