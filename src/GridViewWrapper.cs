/*
 * Connects a GridView to a flat data list. The constructor installs handlers through which the
 * view gets items, fills them, returns them and counts them, and then reloads once. Items come
 * from a pool of inactive instances when one is available, otherwise from the template; returned
 * items are deactivated and pooled. Setting DataList replaces the list, sets colLimit to its count
 * and rebuilds the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GridView 的包装类
/// </summary>
public class GridViewWrapper
{
    /// <summary>
    /// GridView
    /// </summary>
    private GridView mGridView;
    /// <summary>
    /// item模板
    /// </summary>
    private GameObject mItemTemplate;
    /// <summary>
    /// 每个单元格的数据设置函数。
    /// </summary>
    private Action<GameObject, object> mFunc;
    private Queue<GameObject> itemPool = new Queue<GameObject>();
    private List<object> mDatList = new List<object>();

    /// <summary>
    /// GridView 的包装类
    /// </summary>
    public GridViewWrapper(GridView grid_view, GameObject item_template)
    {
        mGridView = grid_view;
        mItemTemplate = item_template;
        InitGridView();
    }

    public List<object> DataList
    {
        get { return mDatList; }
        set
        {
            mDatList = value;
            // colLimit must match the new count before the rebuild, because the data lookup in
            // updateItemDataHandler multiplies by it.
            this.mGridView.colLimit = this.mDatList.Count;
            ApplyGrid();
        }
    }

    /// <summary>
    /// Sets the data func.
    /// </summary>
    public void SetDataFunc(Action<GameObject, object> func)
    {
        mFunc = func;
    }
	
    /// <summary>
    /// Applies the grid.
    /// </summary>
    public void ApplyGrid()
    {
        // Clears the items, resets the position, then reloads, so the rebuild starts from the top.
        this.mGridView.Clear();
        mGridView.ResetPosition();
        mGridView.ReloadData();
    }

    /// <summary>
    /// 初始化GridView 委托.
    /// </summary>
    private void InitGridView()
    {
        this.mGridView.getItemHandler = (int row, int col) =>
        {
            GameObject item = null;
            if (this.itemPool.Count > 0)
            {
                item = this.itemPool.Dequeue();
            }
            else
            {
                item = UnityEngine.Object.Instantiate(this.mItemTemplate) as GameObject;
                // Only new instances get their scale reset; pooled items keep whatever scale they
                // had.
                item.transform.localScale = Vector3.one;
            }
            item.SetActive(true);
            return item;
        };

        this.mGridView.updateItemDataHandler = (GameObject item, int row, int col) =>
        {
            if (this.mFunc != null)
            {
                int col_count = this.mGridView.colLimit;
                // Converts the cell to a flat index: with colLimit 4, row 1 and col 2 give element
                // 6. Without mFunc, items are shown unfilled.
                this.mFunc.Invoke(item, this.mDatList[row * col_count + col]);
            }
        };

        this.mGridView.returnItemHandler = (GameObject item, int row, int col) =>
        {
            item.SetActive(false);
            this.itemPool.Enqueue(item);
        };

        this.mGridView.getItemCountHandler = () =>
        {
            return this.mDatList.Count;
        };

        mGridView.ResetPosition();
        mGridView.ReloadData();
    }
}
