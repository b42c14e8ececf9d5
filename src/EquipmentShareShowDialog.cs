/// <summary>
/// A piece of equipment another player shared in chat: the piece, its name and level.
/// </summary>
public class EquipmentShareShowDialog : PlainDialog
{
    public EquipmentItem equipmentItem;
    public UILabel lblLevel;
}
