using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The player's equipment in a grid; a tap on a piece goes to CallbackSelect.
/// </summary>
public class EquipmentListView : MonoBehaviour
{
    public GridView gridEquipments;
    public UILabel labelNoEquipment;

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
            go.GetComponent<EquipmentItem>().SetData(mEquipments[gridEquipments.RowColToIndex(row, col)]);
    }

    public void SetData()
    {
        mEquipments.Clear();
        mEquipments.AddRange(App.ProxyMgr.EquipmentProxy.EquipmentList);
        gridEquipments.ReloadData();
        labelNoEquipment.gameObject.SetActive(mEquipments.Count == 0);
    }

    public void Dispose()
    {
        mPool.Clear();
    }
}
