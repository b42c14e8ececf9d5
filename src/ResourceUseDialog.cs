/*
 * Lists usable items in a pooled, fixed-height ListView, or shows an empty background when there
 * are none. Init wires the list callbacks; SetData swaps in a new item list and picks which of the
 * two is visible; Dispose unhooks pooled rows and clears both collections. Each row receives the
 * dialog's CallbackUse when it is handed out.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ResourceUseDialog : GUIDialog
{
    /// <summary>
    /// Copied onto every row as it is taken from the pool or cloned, so it has to be set before
    /// rows are requested.
    /// </summary>
    public Action<ItemVO> CallbackUse;

    public UILabel labelTitle;
    public GameObject noItemBg;
    public UILabel labelEmpty;
    public GameObject btnComfirm;
    public ResourceUseItem itemTemplate;
    public ListView listView;

    private List<ItemVO> voList;

    private Queue<ResourceUseItem> itemPool = new Queue<ResourceUseItem>();
    public float ITEM_HEIGHT = 100f;

    public void Init()
    {
        labelTitle.text = DI18n.T("common.use_item");
        labelEmpty.text = DI18n.T("dialog.item_bag.no_item");

        itemTemplate.gameObject.SetActive(false);
        listView.getItemCountHandler = () => {
            return voList.Count;
        };
        listView.getItemHandler = (index) => {
            ResourceUseItem item = null;
            if (itemPool.Count > 0)
            {
                item = itemPool.Dequeue();
            }
            else
            {
                GameObject itemObj = GameObject.Instantiate(itemTemplate.gameObject);
                item = itemObj.GetComponent<ResourceUseItem>();
            }
            // Pooled and new rows alike get the current callback and run Init again, which
            // re-registers the use button handler.
            item.CallbackUse = CallbackUse;
            item.gameObject.SetActive(true);
            item.Init();
            return item.gameObject;
        };
        listView.getItemHeightHandler = (index) => {
            return ITEM_HEIGHT;
        };
        listView.returnItemHandler = (go, index) => {
            go.SetActive(false);
            ResourceUseItem item = go.GetComponent<ResourceUseItem>();
            itemPool.Enqueue(item);
        };
        listView.updateItemDataHandler = (go, index) => {
            ResourceUseItem item = go.GetComponent<ResourceUseItem>();
            ItemVO d = voList[index];
            item.SetData(d);
        };
    }

    public void SetData(List<ItemVO> voList)
    {
        if (voList == null)
        {
            UnityEngine.Debug.Log("ResourceUseDialog SetData voList is null");
        }
        if (listView == null)
        {
            UnityEngine.Debug.Log("ResourceUseDialog SetData listView is null");
        }
        else
        {
            if (listView.gameObject == null)
            {
                UnityEngine.Debug.Log("ResourceUseDialog SetData listView.gameObject is null");
            }
        }

        // The dialog keeps the caller's list object rather than a copy, so Dispose later clears
        // that same list.
        this.voList = voList;

        // With zero items the list view is hidden and not reloaded, and the no-item background
        // appears instead.
        if (voList.Count == 0)
        {
            listView.gameObject.SetActive(false);
            Utils.SetActive(noItemBg, true);
        }
        else
        {
            listView.gameObject.SetActive(true);
            listView.ReloadData();
            Utils.SetActive(noItemBg, false);
        }
    }

    public void Dispose()
    {
        foreach (var item in itemPool)
        {
            item.Dispose();
        }
        itemPool.Clear();
        voList.Clear();
    }
}
