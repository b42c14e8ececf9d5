/*
 * Connects a ListView with fixed row height to a data list. The handlers set up in InitListView
 * serve items from a pool or the template, fill them by index through mDataAssignFunc, pool
 * returned items, report the count and height, and forward the bottom drag event to
 * DragEndFromBottom. Setting DataList or DataArray replaces the data and rebuilds the view in
 * full. ApplyGrid(true) skips the clear and position reset and only reloads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ListViewWrapper
{
    private GameObject mItemTemplate;
    private ListView mListView;
    private Action<GameObject, object> mDataAssignFunc;
    private Queue<GameObject> itemPool = new Queue<GameObject>();
    private List<object> mDatList = new List<object>();
    private float mItemHeight;
    private Action mDragToEndFromBottom;

    public ListViewWrapper(ListView list_view, GameObject item_template, int item_height)
    {
        mListView = list_view;
        mItemTemplate = item_template;
        // The integer height is stored once, and every row reports this same height.
        mItemHeight = item_height;
        InitListView();
    }

    public List<object> DataList
    {
        get { return mDatList; }
        set
        {
            // The given list is kept by reference, so later changes made by the caller show up
            // after the next ApplyGrid.
            mDatList = value;
            ApplyGrid();
        }
    }

    public object[] DataArray
    {
        // ToArray returns a copy, so editing the returned array does not change the list.
        get { return mDatList.ToArray(); }
        set
        {
            // The array is copied into a new list, so later edits to the array do not reach the
            // view.
            mDatList = new List<object>(value);
            ApplyGrid();
        }
    }

    public Action DragEndFromBottom
    {
        get { return mDragToEndFromBottom; }
        set { mDragToEndFromBottom = value; }
    }

    public Action<GameObject, object> DataAssignFunc
    {
        get { return mDataAssignFunc; }
        set { mDataAssignFunc = value; }
    }

    public void SetDataFunc(Action<GameObject, object> func)
    {
        mDataAssignFunc = func;
    }

    public void ApplyGrid(bool reload_only = false)
    {
        if (!reload_only)
        {
            mListView.Clear();
            mListView.ResetPosition();
        }
        mListView.ReloadData();
    }

    public void ClearAll()
    {
        mListView.Clear();
        mListView.ResetPosition();
        // The view is cleared but not reloaded here, so it stays empty until the next ApplyGrid.
        mDatList.Clear();
    }

    private void InitListView()
    {
        mListView.getItemHandler = (int index) =>
        {
            GameObject item = null;
            if (itemPool.Count > 0)
            {
                item = itemPool.Dequeue();
            }
            else
            {
                item = GameObject.Instantiate(mItemTemplate) as GameObject;

                item.transform.localScale = Vector3.one;
            }
            
            item.SetActive(true);
            return item;
        };

        mListView.updateItemDataHandler = (GameObject item, int index) =>
        {
            if (mDataAssignFunc != null)
            {
                // index comes from the view, which is bounded by getItemCountHandler below.
                mDataAssignFunc(item, mDatList[index]);
            }
        };

        mListView.returnItemHandler = (GameObject item, int index) =>
        {
            item.SetActive(false);
            itemPool.Enqueue(item);
        };

        mListView.getItemCountHandler = () =>
        {
            return mDatList.Count;
        };

        mListView.getItemHeightHandler = (int index) =>
        {
            return mItemHeight;
        };

        mListView.dragEndFromBottom = () =>
        {
            // The property and the field share the same storage, so checking one and calling the
            // other is equivalent.
            if (DragEndFromBottom != null)
            {
                mDragToEndFromBottom();
            }
        };

        mListView.ResetPosition();
        mListView.ReloadData();
    }
}
