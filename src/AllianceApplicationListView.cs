/*
 * Feeds a list of alliance applications to a ListView through callbacks and reuses row objects
 * through a queue. SetData copies the list, wires every ListView handler and then reloads. getItem
 * takes a pooled row or instantiates one from the template, returnItem hides and queues it, and
 * updateItem binds the row to the application at its index. Row button clicks reach this view's
 * own callbacks with the applicant's id. Dragging past the bottom asks for more data, at most once
 * per requestDataInterval seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class AllianceApplicationListView : MonoBehaviour
{
    public ListView listView;
    public float requestDataInterval;
    public AllianceApplicationListItem itemTemplate;

    public Action<string> hdlOnBtnAgreeClicked;
    public Action<string> hdlOnBtnRefuseClicked;

    public Action hdlRequestData;

    /// <summary>
    /// Only newly instantiated rows get their button callbacks assigned; pooled rows keep the ones
    /// they already have, so reuse needs no rewiring.
    /// </summary>
    private Queue<AllianceApplicationListItem> mPoll = new Queue<AllianceApplicationListItem>();
    private List<AllianceApplication> mDataList = new List<AllianceApplication>();
    /// <summary>
    /// Starting at -9999 puts the last request far in the past, so the first bottom drag passes the
    /// throttle unless requestDataInterval is very large.
    /// </summary>
    private float mLastRequestTime = -9999;

    public void SetData(List<AllianceApplication> allianceInfoList)
	{
        // The entries are copied, so later changes to the caller's list do not show until SetData
        // runs again.
        mDataList.Clear();
        mDataList.AddRange(allianceInfoList);
        listView.getItemCountHandler = getItemCount;
        listView.getItemHeightHandler = getItemHeight;
        listView.getItemHandler = getItem;
        listView.returnItemHandler = returnItem;
        listView.updateItemDataHandler = updateItem;
        listView.dragEndFromBottom = dragToEnd;
        listView.Clear();
        listView.ReloadData();
	}

    private int getItemCount()
    {
        return mDataList.Count;
    }

    private float getItemHeight(int index)
    {
        // Every row has the same fixed height, whatever the index.
        return 127;
    }

    private GameObject getItem(int index)
    {
        GameObject itemObj;
        if (mPoll.Count > 0)
        {
            itemObj = mPoll.Dequeue().gameObject;
        }
        else
        {
            AllianceApplicationListItem newItem = GameObject.Instantiate(itemTemplate.gameObject).GetComponent<AllianceApplicationListItem>();
            itemObj = newItem.gameObject;
            newItem.hdlBtnAgreeClicked = onBtnAgreeClicked;
            newItem.hdlBtnRefuseClicked = onBtnRefuseClicked;
        }
        Utils.SetActive(itemObj, true);
        return itemObj;
    }

    private void returnItem(GameObject item, int index)
    {
        Utils.SetActive(item, false);
        mPoll.Enqueue(item.GetComponent<AllianceApplicationListItem>());
    }

    private void updateItem(GameObject item, int index)
    {
        AllianceApplicationListItem itemScript = item.GetComponent<AllianceApplicationListItem>();
        itemScript.SetData(mDataList[index]);
    }

    private void dragToEnd()
    {
        // Throttle example: with an interval of 2 and the last request at 10.0, a drag at 11.5 is
        // ignored because 12.0 > 11.5, and a drag at 12.0 goes through.
        if (mLastRequestTime + requestDataInterval > Time.realtimeSinceStartup)
        {
            return;
        }
        // The timestamp moves forward even when no request handler is assigned.
        mLastRequestTime = Time.realtimeSinceStartup;
        if (hdlRequestData != null)
        {
            hdlRequestData();
        }
    }

    private void onBtnAgreeClicked(string playerId)
    {
        if (hdlOnBtnAgreeClicked != null)
        {
            hdlOnBtnAgreeClicked(playerId);
        }
    }

    private void onBtnRefuseClicked(string playerId)
    {
        if (hdlOnBtnRefuseClicked != null)
        {
            hdlOnBtnRefuseClicked(playerId);
        }
    }
}
