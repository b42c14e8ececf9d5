using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The player's equipment in a grid, in the order the sort dialog keeps (EquipmentSortMediator's
/// SortKey); a tap on a piece goes to CallbackSelect, the sort button opens the sort dialog and
/// orders the grid again once it closes.
/// </summary>
public class EquipmentListView : MonoBehaviour
{
    public GridView gridEquipments;
    public UILabel labelNoEquipment;
    public UIButton btnSort;

    public Action<Equipment> CallbackSelect;

    private List<Equipment> mEquipments = new List<Equipment>();
    private Queue<GameObject> mPool = new Queue<GameObject>();

    public void Init()
    {
        GameObject template = App.ResMgr.LoadSync<GameObject>("EquipmentItem");
        gridEquipments.getItemCountHandler = () => mEquipments.Count;
        gridEquipments.getItemHandler = (row, col) =>
        {
            if (mPool.Count > 0)
            {
                GameObject pooled = mPool.Dequeue();
                pooled.SetActive(true);
                return pooled;
            }
            GameObject go = Instantiate(template) as GameObject;
            go.GetComponent<EquipmentItem>().Init(true);
            UIEventListener.Get(go).onClick = item => CallbackSelect(item.GetComponent<EquipmentItem>().Equipment);
            return go;
        };
        gridEquipments.returnItemHandler = (go, row, col) =>
        {
            go.SetActive(false);
            mPool.Enqueue(go);
        };
        gridEquipments.updateItemDataHandler = (go, row, col) =>
        {
            Equipment equipment = mEquipments[gridEquipments.RowColToIndex(row, col)];
            go.GetComponent<EquipmentItem>().SetData(equipment);
            // A worn piece is the equipment guide's way to its smelt.
            if (!string.IsNullOrEmpty(equipment.equipedOn))
            {
                FTEMask.AddTrigger("EquipmentWearing", go);
            }
        };
        UIEventListener.Get(btnSort.gameObject).onClick = go =>
            App.GUIMgr.OpenDialog(GUIDialogId.EquipmentSort, null, null, AfterSort());
    }

    IEnumerator AfterSort()
    {
        SetData();
        yield break;
    }

    public void SetData()
    {
        mEquipments.Clear();
        mEquipments.AddRange(App.ProxyMgr.EquipmentProxy.EquipmentList);
        Sort(mEquipments, (EquipmentSorting)PlayerPrefs.GetInt(EquipmentSortMediator.SortKey, (int)EquipmentSorting.NewOld));
        gridEquipments.ReloadData();
        labelNoEquipment.gameObject.SetActive(mEquipments.Count == 0);
    }

    /// <summary>
    /// Orders the pieces: the newest first (the server lists them as they came), the worn ones
    /// first, the highest quality, star or level first, or as they came; pieces alike keep their
    /// order.
    /// </summary>
    public static void Sort(List<Equipment> equipments, EquipmentSorting sorting)
    {
        List<Equipment> arrival = new List<Equipment>(equipments);
        Comparison<Equipment> compare;
        switch (sorting)
        {
            case EquipmentSorting.NewOld:
                compare = (a, b) => arrival.IndexOf(b).CompareTo(arrival.IndexOf(a));
                break;
            case EquipmentSorting.Equiped:
                compare = (a, b) => string.IsNullOrEmpty(a.equipedOn).CompareTo(string.IsNullOrEmpty(b.equipedOn));
                break;
            case EquipmentSorting.Quality:
                compare = (a, b) => b.quality.CompareTo(a.quality);
                break;
            case EquipmentSorting.Star:
                compare = (a, b) => b.star.CompareTo(a.star);
                break;
            case EquipmentSorting.Level:
                compare = (a, b) => b.level.CompareTo(a.level);
                break;
            default:
                compare = (a, b) => 0;
                break;
        }
        equipments.Sort((a, b) =>
        {
            int order = compare(a, b);
            return order != 0 ? order : arrival.IndexOf(a).CompareTo(arrival.IndexOf(b));
        });
    }

    public void Dispose()
    {
        mPool.Clear();
    }
}
