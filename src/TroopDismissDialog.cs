/// <summary>
/// Dismissing troops of one kind and level: how many may go, and the number typed.
/// </summary>
public class TroopDismissDialog : PlainDialog
{
    public UILabel lblTroop;
    public UILabel lblMax;
    public UIInput inputQuantity;
}
