/*
 * Lists every kingdom_leadership row in leader_order through a recycling GridView. Init collects
 * and sorts the rows, then InitGridView wires the grid's count, create, fill and return callbacks
 * before reloading. The callbacks share leadership_info_list and a queue of hidden item objects.
 */
using proto_structs;
using System.Collections.Generic;
using UnityEngine;

public class CapitalPositionIntroduceSubView : CapitalPositionBaseSubView
{
    public GameObject leader_info_temp;
    public GridView grid_view;

    private List<GDSKit.kingdom_leadership> leadership_info_list = new List<GDSKit.kingdom_leadership>();

    private Queue<GameObject> pool = new Queue<GameObject>();

    public override void Init()
    {
        Utils.SetActive(gameObject, true);
        Utils.SetActive(leader_info_temp, false);

        // Find is used only to visit every row: the predicate adds each row and returns false, so
        // the search never stops early.
        GDSKit.kingdom_leadership.Find(delegate (GDSKit.kingdom_leadership obj)
        {
            leadership_info_list.Add(obj);
            return false;
        });

        // Sorts in ascending leader_order, so the first grid cell is order 1.
        leadership_info_list.Sort((x, y) => x.leader_order - y.leader_order);

        InitGridView();
    }

    private void InitGridView()
    {
        grid_view.getItemCountHandler = delegate ()
        {
            return leadership_info_list.Count;
        };

        grid_view.getItemHandler = delegate (int row, int col)
        {
            GameObject obj;
            // A pooled item is reused before a new one is instantiated from the template.
            if (pool.Count > 0)
            {
                obj = pool.Dequeue();
            }
            else
            {
                obj = GameObject.Instantiate(leader_info_temp);
            }

            Utils.SetActive(obj, true);

            return obj;
        };

        grid_view.updateItemDataHandler = delegate (GameObject item, int row, int col)
        {
            // RowColToIndex maps the grid cell to its index in the sorted list; SetData receives
            // null as its first argument.
            var data = leadership_info_list[grid_view.RowColToIndex(row, col)];
            var info_item = item.GetComponent<CampLeaderIntroduceItem>();

            //设置任职条件和任职说明
            info_item.SetData(null, data);

        };

        grid_view.returnItemHandler = delegate (GameObject item, int row, int col)
        {
            // Returned items are hidden and queued for getItemHandler to reuse, not destroyed.
            Utils.SetActive(item, false);
            pool.Enqueue(item);
        };

        grid_view.ReloadData();
    }//InitGridView
}
