/// <summary>
/// Confirms a training: the troop, its level and the quantity.
/// </summary>
public class TrainingConfirmDialog : PlainDialog
{
    public UILabel lblTroop;
    public UILabel lblQuantity;
}
