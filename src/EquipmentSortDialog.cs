/// <summary>
/// How to order the equipment list: one toggle for each EquipmentSorting, in its order.
/// </summary>
public class EquipmentSortDialog : PlainDialog
{
    public UIToggle[] toggles;
}
