using UnityEngine;

/// <summary>
/// Shows the equipment order kept under SortKey (quality by default); OK keeps the order picked and
/// closes.
/// </summary>
public class EquipmentSortMediator : Mediator<EquipmentSortDialog>
{
    public const string SortKey = "EquipmentSortType";

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.equipment_sort.title"), string.Empty, DI18n.T("button.confirm"));
        int sort = PlayerPrefs.GetInt(SortKey, 0);
        View.toggleQuality.value = sort == 0;
        View.toggleLevel.value = sort == 1;
        View.togglePosition.value = sort == 2;
        View.hdlOk = () =>
        {
            PlayerPrefs.SetInt(SortKey, View.toggleLevel.value ? 1 : View.togglePosition.value ? 2 : 0);
            View.CloseSelf();
        };
    }
}
