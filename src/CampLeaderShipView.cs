/*
 * Runs a side menu on a recycling list view. Init installs the list callbacks: rows come from a
 * queue of hidden rows before new copies of the template are made, and rows the list returns are
 * hidden and queued again. A click on a row passes its view id to the caller's handler, records it
 * as the selection and reloads the list, so rows whose id matches the selection are drawn
 * highlighted. Init must run before SetData, because it installs the handlers and fires the
 * handler for the starting view at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CampLeaderShipView : GUIView
{
    public CampLeaderShipViewItem itemTemplate;
    public ListView listView;
    public float itemHeight;
    public GameObject childViewParent;

    private System.Action<GUIViewId> mHdlOnMenuClicked;
    private GUIViewId mCurSelectView;
    private List<CampLeaderShipViewItem.MenuItemInfo> mMenuDataList = new List<CampLeaderShipViewItem.MenuItemInfo>();
    private Queue<CampLeaderShipViewItem> mCachedItem = new Queue<CampLeaderShipViewItem>();

    public void Init(System.Action<GUIViewId> hdlOnMenuClicked,GUIViewId showView)
    {
        // The template stays hidden and serves only as the source that new rows are cloned from.
        itemTemplate.gameObject.SetActive(false);
        mHdlOnMenuClicked = hdlOnMenuClicked;

        listView.getItemCountHandler = () =>
        {
            return mMenuDataList.Count;
        };
        listView.returnItemHandler = (go, index) =>
        {
            var item = go.GetComponent<CampLeaderShipViewItem>();
            item.gameObject.SetActive(false);
            // A returned row keeps its click binding, so when it is reused it needs only fresh
            // data from updateItemDataHandler.
            mCachedItem.Enqueue(item);
        };
        listView.getItemHandler = (index) =>
        {
            GameObject go = null;
            if(mCachedItem.Count > 0)
            {
                go = mCachedItem.Dequeue().gameObject;
            }
            else
            {
                go = GameObject.Instantiate(itemTemplate.gameObject);
                // Only a newly created row gets Init, so each row binds its click callback once,
                // when it is first made.
                go.GetComponent<CampLeaderShipViewItem>().Init(OnMenuClicked);
            }
            go.SetActive(true);
            return go;
        };
        listView.getItemHeightHandler = (index) =>
        {
            return itemHeight;
        };
        listView.updateItemDataHandler = (go, index) =>
        {
            var campLeaderShipViewItem = go.GetComponent<CampLeaderShipViewItem>();
            // The selected flag is worked out on every redraw, so a reload after mCurSelectView
            // changes is enough to move the highlight.
            campLeaderShipViewItem.SetData(mMenuDataList[index], mMenuDataList[index].viewId == mCurSelectView);
        };

        mCurSelectView = showView;
        // The handler runs for the starting view before SetData has supplied any entries, so this
        // first reload works on an empty list.
        OnMenuClicked(mCurSelectView);
    }
    public void SetData(List<CampLeaderShipViewItem.MenuItemInfo> menuItems)
    {
        // The caller's list is kept by reference, not copied, so later changes to it show on the
        // next reload.
        mMenuDataList = menuItems;
        listView.ReloadData();
    }
    public void OnMenuClicked(GUIViewId viewId)
    {
        // The caller is notified before the selection changes and the rows are redrawn.
        mHdlOnMenuClicked(viewId);
        mCurSelectView = viewId;
        listView.ReloadData();
    }
}
