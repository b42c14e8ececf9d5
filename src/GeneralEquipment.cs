using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The equipment tab of the generals' hall: the general's places for equipment (slots, by position
/// from 1), each with the piece it wears. A tap on a place lists the pieces of that position nobody
/// wears; one tapped is chosen, and the put-on button puts it on the general. The take-off button
/// takes off the piece he wears at the tapped place.
/// </summary>
public class GeneralEquipment : MonoBehaviour
{
    public UIGrid slotGrid;
    public int slotCount = 6;
    public Dictionary<int, GeneralEquipmentSlot> slots = new Dictionary<int, GeneralEquipmentSlot>();
    public UIGrid candidateGrid;
    public UIButton btnPutOn;
    public UIButton btnTakeOff;

    private General mGeneral;
    private int mPosition;
    private Equipment mSelected;

    public void SetData(General general, GeneralProxy.GeneralFinalInfo info)
    {
        if (mGeneral == null || mGeneral.id != general.id)
        {
            mPosition = 0;
        }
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
            rows[i].SetSelect(position == mPosition);
            UIEventListener.Get(rows[i].gameObject).onClick = go => SelectPosition(position);
            slots[position] = rows[i];
        }
        UIEventListener.Get(btnPutOn.gameObject).onClick = go => App.ProxyMgr.EquipmentProxy.RqSwitchEquipmentState(mSelected.id, mGeneral.id, true);
        UIEventListener.Get(btnTakeOff.gameObject).onClick = go => App.ProxyMgr.EquipmentProxy.RqSwitchEquipmentState(slots[mPosition].mEquipment.id, mGeneral.id, false);
        FTEMask.AddTrigger("EquipmentPutonButton", btnPutOn.gameObject);
        mSelected = null;
        ShowCandidates();
    }

    void SelectPosition(int position)
    {
        mPosition = position;
        mSelected = null;
        foreach (var slot in slots)
        {
            slot.Value.SetSelect(slot.Key == position);
        }
        ShowCandidates();
    }

    /// <summary>
    /// The pieces of the chosen position nobody wears, the chosen one marked.
    /// </summary>
    void ShowCandidates()
    {
        List<Equipment> candidates = App.ProxyMgr.EquipmentProxy.EquipmentList.FindAll(equipment =>
            string.IsNullOrEmpty(equipment.equipedOn) && (int)equipment.position == mPosition);
        var rows = UIGridItems.Fill<EquipmentItem>(candidateGrid, "EquipmentItem", candidates.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            Equipment equipment = candidates[i];
            rows[i].SetData(equipment);
            rows[i].IsSelected = equipment == mSelected;
            UIEventListener.Get(rows[i].gameObject).onClick = go =>
            {
                mSelected = equipment;
                ShowCandidates();
            };
        }
        if (rows.Count > 0)
        {
            FTEMask.AddTrigger("EquipmentSelectButton", rows[0].gameObject);
        }
        btnPutOn.isEnabled = mSelected != null;
        btnTakeOff.isEnabled = slots.ContainsKey(mPosition) && slots[mPosition].mEquipment != null;
    }
}
