using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pooled, recycling list of rows of one item prefab (TItem), one a datum, that asks for the next
/// page (hdlRequestData) when dragged past its end, no more often than once per
/// requestDataInterval seconds.
/// </summary>
public abstract class PagedListView<TData, TItem> : MonoBehaviour where TItem : Component
{
    public ListView listView;
    public float requestDataInterval = 1f;
    public float itemHeight = 127f;
    public GameObject objEmpty;

    public Action hdlRequestData;

    protected List<TData> mDataList = new List<TData>();
    private Queue<TItem> mPool = new Queue<TItem>();
    private float mLastRequestTime = -9999;
    private GameObject mTemplate;

    protected abstract string ItemPrefabName { get; }

    protected abstract void Bind(TItem item, TData data);

    public void Init()
    {
        mTemplate = App.ResMgr.LoadSync<GameObject>(ItemPrefabName);
        listView.getItemCountHandler = () => mDataList.Count;
        listView.getItemHeightHandler = index => itemHeight;
        listView.getItemHandler = index =>
        {
            GameObject go = mPool.Count > 0 ? mPool.Dequeue().gameObject : Instantiate(mTemplate) as GameObject;
            Utils.SetActive(go, true);
            return go;
        };
        listView.returnItemHandler = (go, index) =>
        {
            Utils.SetActive(go, false);
            mPool.Enqueue(go.GetComponent<TItem>());
        };
        listView.updateItemDataHandler = (go, index) => Bind(go.GetComponent<TItem>(), mDataList[index]);
        listView.dragEndFromBottom = DragToEnd;
    }

    public void SetData(List<TData> list)
    {
        mDataList.Clear();
        mDataList.AddRange(list);
        objEmpty.SetActive(mDataList.Count == 0);
        listView.ReloadData();
    }

    public void ClearData()
    {
        mDataList.Clear();
        listView.Clear();
    }

    /// <summary>
    /// An empty list that shows the empty notice until data arrives.
    /// </summary>
    public void SetNullData()
    {
        SetData(new List<TData>());
    }

    void DragToEnd()
    {
        if (mLastRequestTime + requestDataInterval > Time.realtimeSinceStartup)
        {
            return;
        }
        mLastRequestTime = Time.realtimeSinceStartup;
        if (hdlRequestData != null)
        {
            hdlRequestData();
        }
    }
}
