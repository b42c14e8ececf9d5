/*
 * Switches the slot between three looks and remembers which equipment and position it stands for.
 * Only Init hides objLock, so the other two states leave it as it was.
 */
using UnityEngine;
using proto_structs;

/// <summary>
/// A place a general wears equipment: the piece worn, empty, or locked; marked while chosen.
/// </summary>
public class GeneralEquipmentSlot : MonoBehaviour
{
    public EquipmentItem equipmentItem;
    public UISprite sprEmpty;
    public GameObject objLock;
    public GameObject objSelected;

    /// <summary>
    /// Not serialized, so Unity does not save or copy it with the component.
    /// </summary>
    [System.NonSerialized]
    public Equipment mEquipment;
    private int mPosition;

    public void Init()
    {
        objLock.SetActive(false);
    }

    public void SetData(Equipment equipment)
    {
        mEquipment = equipment;
        // Here the position comes from the equipment itself; when the slot is empty it comes from
        // the argument.
        mPosition = (int)equipment.position;
        equipmentItem.gameObject.SetActive(true);
        equipmentItem.SetData(equipment);
        sprEmpty.gameObject.SetActive(false);
    }

    public void ShowNullStatue(int position, bool highlight)
    {
        mEquipment = null;
        mPosition = position;
        equipmentItem.gameObject.SetActive(false);
        sprEmpty.gameObject.SetActive(true);
        // The empty sprite follows the position, e.g. position 2 uses "equipment_slot_2".
        sprEmpty.spriteName = "equipment_slot_" + position;
    }

    public void ShowLockstate()
    {
        // mPosition keeps its last value.
        mEquipment = null;
        equipmentItem.gameObject.SetActive(false);
        objLock.SetActive(true);
    }

    public void SetSelect(bool selected)
    {
        objSelected.SetActive(selected);
    }

    public int GetPosition()
    {
        return mPosition;
    }
}
