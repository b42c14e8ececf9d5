/*
 * Feeds the camp leadership log view with diary pages from CampLeadershipProxy. Opening or showing
 * requests page 1, and dragging to the list end requests the page after the last one received, at
 * most once per 500 ms. Each response is merged into one list, deduplicated by Id and kept newest
 * first, then pushed to the view.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class CampLeaderShipLogMediator : ShowHideMediator<CampLeaderShipLogView>
{
    private List<proto_structs.CampDiary> mCurDataList = new List<proto_structs.CampDiary>();
    private uint mCurPage = 0;
    private HashSet<string> mCurDataSet = new HashSet<string>();
    /// <summary>
    /// Starts at construction time, so a drag-to-end within the first 500 ms is ignored.
    /// </summary>
    private ulong mLastRequestDataTime = App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;

    public override void OnRegister()
    {
        base.OnRegister();

        View.Init(() =>
        {
            if (App.ProxyMgr.ApplicationProxy.DurationSinceMs(mLastRequestDataTime) > 500)
            {
                mLastRequestDataTime = App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
                App.ProxyMgr.CampLeadershipProxy.RequestHistory(mCurPage + 1);
            }
        });

        AddListener(EventId.OnCampHistroyUpdate, (object param) =>
        {
            var response = param as RpCampDiaryList;

            // Sorting runs only when something new arrived; a page with nothing new just redraws.
            var needSort = false;
            for (int i = 0; i < response.diaryList.Count; ++i)
            {
                var item = response.diaryList[i];
                if (!mCurDataSet.Contains(item.Id))
                {
                    mCurDataSet.Add(item.Id);
                    mCurDataList.Add(item);
                    needSort = true;
                }
            }
            if (needSort)
            {
                mCurDataList.Sort((proto_structs.CampDiary x, proto_structs.CampDiary y) =>
                {
                    // Reversed comparison: larger createdAt values come first, so the newest
                    // entries lead.
                    return y.createdAt.CompareTo(x.createdAt);
                });
            }

            View.SetData(mCurDataList);
            // Recorded after merging, so the next drag asks for response.page + 1.
            mCurPage = response.page;
        });
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        this.beginShow();
    }

    public override void OnShow()
    {
        base.OnShow();
        this.beginShow();
    }

    private void beginShow()
    {
        App.ProxyMgr.CampLeadershipProxy.RequestHistory(1);
    }
}
