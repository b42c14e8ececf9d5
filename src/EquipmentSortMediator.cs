using UnityEngine;

/// <summary>
/// Shows the equipment order kept under SortKey (new pieces first by default), one toggle on at a
/// time; OK keeps the order picked and closes.
/// </summary>
public class EquipmentSortMediator : Mediator<EquipmentSortDialog>
{
    public const string SortKey = "EquipmentSortType";

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.equipment_sort.title"), string.Empty, DI18n.T("button.confirm"));
        int sort = PlayerPrefs.GetInt(SortKey, (int)EquipmentSorting.NewOld);
        for (int i = 0; i < View.toggles.Length; i++)
        {
            UIToggle toggle = View.toggles[i];
            toggle.value = i == sort;
            // One order at a time: the toggle turned on turns the others off.
            EventDelegate.Add(toggle.onChange, () =>
            {
                if (toggle.value)
                {
                    foreach (UIToggle other in View.toggles)
                    {
                        if (other != toggle)
                        {
                            other.value = false;
                        }
                    }
                }
            });
        }
        View.hdlOk = () =>
        {
            int picked = System.Array.FindIndex(View.toggles, toggle => toggle.value);
            PlayerPrefs.SetInt(SortKey, picked < 0 ? sort : picked);
            View.CloseSelf();
        };
    }
}
