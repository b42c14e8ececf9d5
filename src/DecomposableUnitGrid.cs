/*
 * Feeds unitsList to a GridView and reuses item objects through a queue: returned items are hidden
 * and queued, and new ones are made only when the queue is empty. InitGridView must run before
 * SetData, which swaps in the list and reloads the grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The grid of the generals and fragments the decompose dialog offers.
/// </summary>
public class DecomposableUnitGrid : MonoBehaviour
{
    public GridView gridView;
    public List<GeneralFragmentProxy.DecomposableUnitVO> unitsList = new List<GeneralFragmentProxy.DecomposableUnitVO>();

    private Queue<GameObject> _pool = new Queue<GameObject>();

    public void InitGridView(Action<GeneralFragmentProxy.DecomposableUnitVO> onUnitClick)
    {
        GameObject template = App.ResMgr.LoadSync<GameObject>("DecomposableUnitItem");
        gridView.getItemCountHandler = () => unitsList.Count;
        gridView.getItemHandler = (row, col) =>
        {
            GameObject go = _pool.Count > 0 ? _pool.Dequeue() : Instantiate(template) as GameObject;
            go.SetActive(true);
            // Set on every withdrawal, since a queued item may still carry the handler from an
            // earlier InitGridView.
            go.GetComponent<DecomposableUnitItem>().onClickHandler = onUnitClick;
            return go;
        };
        gridView.returnItemHandler = (item, row, col) =>
        {
            item.SetActive(false);
            _pool.Enqueue(item);
        };
        gridView.updateItemDataHandler = (item, row, col) =>
            item.GetComponent<DecomposableUnitItem>().SetData(unitsList[gridView.RowColToIndex(row, col)]);
    }

    public void SetData(List<GeneralFragmentProxy.DecomposableUnitVO> list)
    {
        unitsList = list;
        gridView.ReloadData();
    }
}
