/*
 * Fills the share dialog from the Equipment passed to OnOpen: its name and description from
 * quality and position, its item and level, and an OK button that closes the dialog.
 */
using proto_structs;

/// <summary>
/// Opened with the shared Equipment: shows it; OK closes.
/// </summary>
public class EquipmentShareShowMediator : Mediator<EquipmentShareShowDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        Equipment equipment = param as Equipment;
        View.SetTexts(EquipmentProxy.GetEquipmentName(equipment.quality, equipment.position), EquipmentProxy.GetEquipmentDesc(equipment.quality, equipment.position), DI18n.T("button.confirm"));
        View.equipmentItem.SetData(equipment);
        View.lblLevel.text = equipment.level.ToString();
        View.hdlOk = () => View.CloseSelf();
    }
}
