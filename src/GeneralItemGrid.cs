using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The generals' hall grid: one GeneralItem a general, the selected one highlighted, the new ones
/// marked (displayNew) and the upgradable ones flagged (needUpgradeFlag); a tap goes to the handler
/// given to InitGridView. activeItems holds the items on screen by general id.
/// </summary>
public class GeneralItemGrid : MonoBehaviour
{
    public GridView gridView;
    public GeneralItem itemTemplate;

    [NonSerialized]
    public string current_select_general_id_;
    [NonSerialized]
    public bool displayNew;
    [NonSerialized]
    public bool needUpgradeFlag;
    public Dictionary<string, GeneralItem> activeItems = new Dictionary<string, GeneralItem>();

    private List<General> mGenerals = new List<General>();
    private Queue<GeneralItem> mPool = new Queue<GeneralItem>();

    public void InitGridView(Action<General> onGeneralClicked)
    {
        gridView.getItemCountHandler = () => mGenerals.Count;
        gridView.getItemHandler = (row, col) =>
        {
            GeneralItem item;
            if (mPool.Count > 0)
            {
                item = mPool.Dequeue();
            }
            else
            {
                item = (Instantiate(itemTemplate.gameObject) as GameObject).GetComponent<GeneralItem>();
                UIEventListener.Get(item.gameObject).onClick = go => onGeneralClicked(go.GetComponent<GeneralItem>().General);
            }
            item.gameObject.SetActive(true);
            return item.gameObject;
        };
        gridView.returnItemHandler = (go, row, col) =>
        {
            GeneralItem item = go.GetComponent<GeneralItem>();
            if (item.General != null)
            {
                activeItems.Remove(item.General.id);
            }
            go.SetActive(false);
            mPool.Enqueue(item);
        };
        gridView.updateItemDataHandler = (go, row, col) =>
        {
            GeneralItem item = go.GetComponent<GeneralItem>();
            General general = mGenerals[gridView.RowColToIndex(row, col)];
            item.RefreshGeneral(general);
            item.SetSelected(general.id == current_select_general_id_);
            item.SetNew(displayNew && App.ProxyMgr.GeneralProxy.IsNew(general.id));
            item.SetUpgradeFlag(needUpgradeFlag && App.ProxyMgr.GeneralProxy.IsGeneralUpgradable(general.id));
            activeItems[general.id] = item;
            // The tutorial finds a general by its place in the grid.
            FTEMask.AddTrigger(FTETriggerDefine.GeneralGridGeneral + row + "_" + col, go);
        };
    }

    public void SetData(List<General> generals)
    {
        mGenerals = generals;
        activeItems.Clear();
        gridView.ReloadData();
    }

    /// <summary>
    /// The general changed (levelled, enhanced): its entry and item take the new data.
    /// </summary>
    public void UpdateGeneral(General general)
    {
        int index = mGenerals.FindIndex(g => g.id == general.id);
        if (index >= 0)
        {
            mGenerals[index] = general;
        }
        GeneralItem item;
        if (activeItems.TryGetValue(general.id, out item))
        {
            item.RefreshGeneral(general);
        }
    }
}
