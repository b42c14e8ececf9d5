/*
 * Adapts MailboxListView to reports: rows come from the ReportItemTemplate prefab, and the base
 * list, scroll view and refresh are exposed under report names for code outside the base class.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The report box the console shows on its report tab.
/// </summary>
public class ReportboxView : MailboxListView
{
    public Action requestNewReportHandler;

    protected override string ItemPrefabName
    {
        get { return "ReportItemTemplate"; }
    }

    public void Start()
    {
        UIEventListener.Get(btnMore.gameObject).onClick = go => requestNewReportHandler();
    }

    public List<MailVo> reports
    {
        get { return _vos; }
    }

    public UIScrollView reportList
    {
        get { return scrollView; }
    }

    public void UpdateReportList()
    {
        UpdateList();
    }
}
