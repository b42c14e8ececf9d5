/// <summary>
/// How to order the equipment list: by quality, by level or by place worn, one toggle each.
/// </summary>
public class EquipmentSortDialog : PlainDialog
{
    public UIToggle toggleQuality;
    public UIToggle toggleLevel;
    public UIToggle togglePosition;
}
