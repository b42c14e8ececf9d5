using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The equipment tab of the generals' hall: the general's places for equipment (slots, by position
/// from 1), each with the piece it wears.
/// </summary>
public class GeneralEquipment : MonoBehaviour
{
    public UIGrid slotGrid;
    public int slotCount = 6;
    public Dictionary<int, GeneralEquipmentSlot> slots = new Dictionary<int, GeneralEquipmentSlot>();

    private General mGeneral;

    public void SetData(General general, GeneralProxy.GeneralFinalInfo info)
    {
        mGeneral = general;
        RefreshView();
    }

    public void RefreshView()
    {
        if (mGeneral == null)
        {
            return;
        }
        Dictionary<EquipmentPostion, Equipment> worn = App.ProxyMgr.EquipmentProxy.GetEquipmentGeneralWear(mGeneral.id);
        var rows = UIGridItems.Fill<GeneralEquipmentSlot>(slotGrid, "GeneralEquipmentSlot", slotCount);
        slots.Clear();
        for (int i = 0; i < rows.Count; i++)
        {
            int position = i + 1;
            rows[i].Init();
            Equipment equipment;
            if (worn != null && worn.TryGetValue((EquipmentPostion)position, out equipment))
                rows[i].SetData(equipment);
            else
                rows[i].ShowNullStatue(position, false);
            slots[position] = rows[i];
        }
    }
}
