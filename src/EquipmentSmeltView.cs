/*
 * Drives the smelt page from the proxy's equipment list. SetData picks the target and offers as
 * material every other piece that is unlocked and worn by nobody. Taps toggle ids in mMaterialIds,
 * the lucky button raises mLuckyCount up to the stones held, and Smelt sends the target, materials
 * and lucky count. The smelt button is enabled only while some material is chosen and no smelt is
 * in flight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// Smelting a piece of equipment: the piece, the other pieces to melt into it (a tap picks one and
/// shows it through CallbackSelectMaterial), the lucky stones to add and the smelt button, which
/// sends the smelt request and plays the effect until the new piece arrives.
/// </summary>
public class EquipmentSmeltView : MonoBehaviour
{
    public EquipmentItem targetItem;
    public UIGrid materialGrid;
    public UILabel lblLuckyStone;
    public UIButton btnLuckyAdd;
    public UIButton btnSmelt;
    public UIButton btnCompare;
    public GameObject effectSmelt;

    public Action<Equipment, int, bool> CallbackSelectMaterial;
    public Action<Equipment, bool> CallbackCompare;

    public bool IsSmelting { get; set; }

    private string mTargetId;
    private List<string> mMaterialIds = new List<string>();
    private int mLuckyStones;
    private int mLuckyCount;
    private bool mComparing;

    public void Init()
    {
        UIEventListener.Get(btnSmelt.gameObject).onClick = go => Smelt();
        FTEMask.AddTrigger("EquipmentSmeltButton", btnSmelt.gameObject);
        UIEventListener.Get(btnLuckyAdd.gameObject).onClick = go =>
        {
            // The count never goes past the stones held; with 3 stones, a fourth tap does nothing.
            if (mLuckyCount < mLuckyStones)
            {
                mLuckyCount++;
                // Passing the held count back redraws the label without changing the cap.
                UpdateLuckyStoneCount(mLuckyStones);
            }
        };
        UIEventListener.Get(btnCompare.gameObject).onClick = go =>
        {
            mComparing = !mComparing;
            CallbackCompare(targetItem.Equipment, mComparing);
        };
        effectSmelt.SetActive(false);
    }

    public void SetData(string equipmentId)
    {
        mTargetId = equipmentId;
        // A new target starts with no materials and no lucky stones chosen.
        mMaterialIds.Clear();
        mLuckyCount = 0;
        List<Equipment> materials = new List<Equipment>();
        foreach (Equipment equipment in App.ProxyMgr.EquipmentProxy.EquipmentList)
        {
            if (equipment.id == equipmentId)
            {
                targetItem.SetData(equipment);
            }
            else if (!equipment.isLock && string.IsNullOrEmpty(equipment.equipedOn))
            {
                materials.Add(equipment);
            }
        }
        var rows = UIGridItems.Fill<EquipmentItem>(materialGrid, "EquipmentItem", materials.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(materials[i]);
            // The piece is read back from the tapped object, so the handler follows whatever data
            // the row holds at tap time.
            UIEventListener.Get(rows[i].gameObject).onClick = go => ToggleMaterial(go.GetComponent<EquipmentItem>().Equipment);
        }
        if (rows.Count > 0)
        {
            FTEMask.AddTrigger("EquipmentSmeltMaterial", rows[0].gameObject);
        }
        UpdateSmeltState(false);
    }

    void ToggleMaterial(Equipment material)
    {
        // Remove returns false for an id not yet chosen, so one call toggles the choice. Only
        // adding reports the material, passing the target's level plus one.
        if (!mMaterialIds.Remove(material.id))
        {
            mMaterialIds.Add(material.id);
            CallbackSelectMaterial(material, (int)targetItem.Equipment.level + 1, false);
        }
        btnSmelt.isEnabled = mMaterialIds.Count > 0 && !IsSmelting;
    }

    void Smelt()
    {
        RqSmeltEquipment rq = RequestVO.Create<RqSmeltEquipment>();
        rq.targetId = mTargetId;
        rq.materialIds.AddRange(mMaterialIds);
        rq.luckyCount = mLuckyCount;
        // Smelting is marked before the send; the last callback given to SendProto clears it
        // again.
        UpdateSmeltState(true);
        App.SocketMgr.SendProto(common.RequestId.H_POST_SMELT_EQUIPMENT, rq.rqData.seqNum, rq, true, null, () => UpdateSmeltState(false));
    }

    public void UpdateSmeltState(bool smelting)
    {
        IsSmelting = smelting;
        btnSmelt.isEnabled = !smelting && mMaterialIds.Count > 0;
    }

    public void PlaySmeltEffect(string equipmentId)
    {
        effectSmelt.SetActive(true);
        SetData(equipmentId);
        effectSmelt.SetActive(false);
    }

    public void UpdateLuckyStoneCount(int count)
    {
        mLuckyStones = count;
        // Keeps the chosen count within the stones held: 5 chosen with 3 left becomes 3 and shows
        // "3/3".
        mLuckyCount = Mathf.Min(mLuckyCount, count);
        lblLuckyStone.text = mLuckyCount + "/" + count;
    }

    public void Dispose()
    {
        // Only the chosen materials are cleared; the lucky count and target stay.
        mMaterialIds.Clear();
    }
}
