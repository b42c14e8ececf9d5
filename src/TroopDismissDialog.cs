/// <summary>
/// Dismissing troops of one kind and level: how many may go, and the number picked.
/// </summary>
public class TroopDismissDialog : PlainDialog
{
    public UILabel lblTroop;
    public UILabel lblMax;
    public UILabel lblQuantity;
    public UISlider sliderQuantity;
}
