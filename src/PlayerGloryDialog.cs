/// <summary>
/// The player's glory: the rank with its icon, the glory points, and the buttons to take the next
/// rank and to buy glory.
/// </summary>
public class PlayerGloryDialog : PlainDialog
{
    public UILabel lblRank;
    public UISprite sprRank;
    public UILabel lblFeats;
    public UIButton btnBuy;
}
