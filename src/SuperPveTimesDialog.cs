/// <summary>
/// Buying more attacks on super PVE tiles of one level: the attacks left and bought today.
/// </summary>
public class SuperPveTimesDialog : PlainDialog
{
    public UILabel lblLeft;
    public UILabel lblBought;
}
