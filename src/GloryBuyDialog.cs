/// <summary>
/// Buying glory: the exchanges of coins for glory.
/// </summary>
public class GloryBuyDialog : PlainDialog
{
    public UIGrid exchangeGrid;
}
