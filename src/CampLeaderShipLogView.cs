/*
 * Binds a ListView to a list of camp diary entries, pooling row objects cloned from a hidden
 * template and showing an empty-list label when there are none. Init wires the list callbacks and
 * must run before SetData, which swaps in the data and reloads. Reaching the end of the list calls
 * the request handler passed to Init.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class CampLeaderShipLogView : GUIView
{
    #region kRALogListView
    public ListView listView;
    public CampLeaderShipLogItem template;
    #endregion

    [SerializeField]
    public int itemHeight = 200;
    /// <summary>
    /// Rows returned by the list are deactivated and queued here, and reused before any new clone
    /// is made.
    /// </summary>
    private Queue<GameObject> mItemCached = new Queue<GameObject>();
    private List<proto_structs.CampDiary> mDataList;

    #region kRALogListViewListEmptyLabel
    public UILabel lblNoLog;
    #endregion

    public void Init(Action hdlRequestData)
    {
        lblNoLog.text = DI18n.T("dialog.camp_log.list_empty");
        lblNoLog.gameObject.SetActive(false);

        template.gameObject.SetActive(false);
        listView.getItemCountHandler = () =>
        {
            return mDataList.Count;
        };

        listView.getItemHeightHandler = (index) =>
        {
            var str = CampLeaderShipLogItem.GetDiaryContent(mDataList[index]);

            // Row height grows by 30 for every 67 characters of text, using integer division: a
            // 150-character entry gives 2 lines, so 200 + 60 = 260.
            var line = (int)Mathf.Ceil(str.Length / 67);
            return itemHeight + 30 * line;
        };

        listView.getItemHandler = (index) =>
        {
            GameObject go = null;
            if (mItemCached.Count > 0)
            {
                go = mItemCached.Dequeue();
            }
            else
            {
                var newItem = UnityEngine.Object.Instantiate(template) as CampLeaderShipLogItem;
                // Only new clones run Init; recycled rows get their content in
                // updateItemDataHandler.
                newItem.Init();
                go = newItem.gameObject;
            }

            go.SetActive(true);
            return go;
        };

        listView.returnItemHandler = (go, index) =>
        {
            go.SetActive(false);
            mItemCached.Enqueue(go);
        };

        listView.updateItemDataHandler = (go, index) =>
        {
            var item = go.GetComponent<CampLeaderShipLogItem>();
            item.SetData(mDataList[index]);
        };

        listView.dragToEndHandler = () =>
        {
            hdlRequestData();
        };
    }

    public void SetData(List<proto_structs.CampDiary> dataList)
    {
        // The list is kept by reference, so later changes by its owner show up on the next reload.
        this.mDataList = dataList;
        this.listView.ReloadData();
        this.lblNoLog.gameObject.SetActive(dataList.Count == 0);
    }
}
