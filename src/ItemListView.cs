/*
 * Scrolling item list for either the inventory or the store. SetData stores the items and filter
 * type, shows the empty tip when there are none, installs the ListView callbacks and reloads. Rows
 * are reused from a queue of returned rows or cloned from the hidden template, and each is painted
 * from mList by index with the stored filter type. Buy and use clicks from rows are forwarded to
 * this view's handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemListView : MonoBehaviour
{
    private List<ItemVO> mList;
    private ItemFilterType mFilterType;

    public ListView listView;
    public UILabel lblEmptyTips;
    public ItemListItem itemListItemTmp;

    public Action<ItemVO> hdlBtnBuyClicked;
    public Action<ItemVO> hdlBtnUseClicked;

    private Queue<ItemListItem> mPool = new Queue<ItemListItem>();

    private void Start()
    {
        lblEmptyTips.text = DI18n.T("dialog.item_bag.no_item");
    }

    public void SetData(List<ItemVO> items, ItemFilterType filterType)
    {
        mList = items;
        mFilterType = filterType;
        itemListItemTmp.gameObject.SetActive(false);
        // Whether the empty tip shows is decided only here, from the count at SetData time.
        lblEmptyTips.gameObject.SetActive(mList.Count == 0);

        listView.getItemHandler = GetItem;
        listView.returnItemHandler = ReturnItem;
        listView.updateItemDataHandler = UpdateItemData;
        listView.getItemCountHandler = GetItemCount;
        listView.getItemHeightHandler = GetItemHeight;
        listView.Clear();

        ClearPool();

        listView.ReloadData();
    }

    /// <summary>
    /// Destroys queued rows left from a previous data set, so the new data starts from fresh
    /// clones.
    /// </summary>
    void ClearPool()
    {
        listView.Clear();
        foreach (ItemListItem item in mPool)
        {
            NGUITools.Destroy(item.gameObject);
        }
        mPool.Clear();
    }

    GameObject GetItem(int index)
    {
        ItemListItem item = null;
        if (mPool.Count > 0)
        {
            item = mPool.Dequeue();
        }
        else
        {
            item = Instantiate(itemListItemTmp) as ItemListItem;
        }

        item.gameObject.SetActive(true);
        // Handlers are set on every handout, not just on creation, so reused rows always call back
        // into this view.
        item.hdlBtnBuyClicked = OnBtnBuyClicked;
        item.hdlBtnUseClicked = OnBtnUseClicked;

        return item.gameObject;
    }

    void ReturnItem(GameObject item, int index)
    {
        item.SetActive(false);
        mPool.Enqueue(item.GetComponent<ItemListItem>());
    }

    void UpdateItemData(GameObject itemGo, int index)
    {
        ItemListItem item = itemGo.GetComponent<ItemListItem>();
        item.SetData(mList[index], mFilterType);
        item.hdlBtnBuyClicked = OnBtnBuyClicked;
        item.hdlBtnUseClicked = OnBtnUseClicked;
    }

    int GetItemCount()
    {
        return mList != null ? mList.Count : 0;
    }

    /// <summary>
    /// Every row is 180 units tall, whatever its content.
    /// </summary>
    float GetItemHeight(int index)
    {
        return 180.0f;
    }

    void OnBtnBuyClicked(ItemVO itemVO)
    {
        hdlBtnBuyClicked(itemVO);
    }

    void OnBtnUseClicked(ItemVO itemVO)
    {
        hdlBtnUseClicked(itemVO);
    }
}
