/*
 * Virtualized list of incoming marches. Init hands the ListView its callbacks, and rows are taken
 * from a pool or instantiated from itemTemplate. Each row is filled by index from the current
 * march list, then deactivated and pooled when returned. _currentItems tracks the rows now in use,
 * so UpdateItemsDesc can refresh their countdowns without reloading.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AttackersMarchList : MonoBehaviour
{
    public ListView listView;
    public GameObject itemTemplate;
    /// <summary>
    /// Rows returned by the ListView, reused before any new ones are instantiated.
    /// </summary>
    private Queue<GameObject> _pool = new Queue<GameObject>();

    public int itemHeight = 144;

    public Action<proto_structs.MarchInfo> onPositionClickHdl;
    public Action<proto_structs.MarchInfo> onDetailClickHdl;

    private List<GameObject> _currentItems = new List<GameObject>();

    private List<proto_structs.MarchInfo> _marches = new List<proto_structs.MarchInfo>();

    public void Init()
    {
        listView.getItemCountHandler = GetItemCount;
        listView.getItemHeightHandler = GetItemHeight;
        listView.getItemHandler = GetItem;
        listView.updateItemDataHandler = UpdateItemData;
        listView.returnItemHandler = ReturnItem;
        listView.afterAddItemHandler = (item, index) => { };
    }

    public void UpdateItemsDesc()
    {
        foreach (var item in _currentItems)
        {
            var marchItem = item.GetComponent<AttackersMarchItem>();
            marchItem.UpdateMarchInfoDesc();
        }
    }

    /**
     * 设置数据
     */
    public void SetData(List<proto_structs.MarchInfo> marches)
    {
        _marches = marches;

        // Reloads every row from the new list and then resets the scroll position.
        listView.ReloadData();
        listView.ResetPosition();
    }

    private int GetItemCount()
    {
        return _marches.Count;
    }

    private float GetItemHeight(int index)
    {
        return itemHeight;
    }

    private GameObject GetItem(int index)
    {
        GameObject go = null;
        if (_pool.Count > 0)
        {
            go = _pool.Dequeue();
        }
        else
        {
            go = GameObject.Instantiate(itemTemplate) as GameObject;
            // Click handlers are copied only when a row is instantiated. They must therefore be
            // assigned before the first GetItem, and pooled rows keep the handlers they were
            // created with.
            go.GetComponent<AttackersMarchItem>().onPositionClickHdl = onPositionClickHdl;
            go.GetComponent<AttackersMarchItem>().onDetailClickHdl = onDetailClickHdl;
        }

        _currentItems.Add(go);
        return go;
    }

    private void UpdateItemData(GameObject item, int index)
    {
        item.SetActive(true);
        item.GetComponent<AttackersMarchItem>().SetData(_marches[index]);
    }

    private void ReturnItem(GameObject item, int index)
    {
        item.SetActive(false);
        _pool.Enqueue(item);
        _currentItems.Remove(item);
    }
}
