/*
 * Builds the activity dialog. It reads the open activities once per open, picks the one to show,
 * and rebuilds the tab row and the content each time a tab is chosen. Select redraws every tab's
 * notify and selected state and swaps the content subview, so tab clicks call back into Select.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opened with the ActivityType to show first, or nothing for the first open activity. Lists the
/// open activities (ActivityDataManager) and shows the chosen one's view under content.
/// </summary>
public class ActivityMediator : Mediator<ActivityDialog>
{
    private List<ActivityData> _activities;
    private ActivityType _current;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.lblTitle.text = DI18n.T("dialog.activity.title");
        View.lblEmpty.text = DI18n.T("dialog.activity.empty");
        _activities = ActivityDataManager.GetInstance().GetOpenActivities();
        View.lblEmpty.gameObject.SetActive(_activities.Count == 0);
        if (_activities.Count == 0)
        {
            return;
        }
        _current = _activities[0].type;
        // For example, opening with a type that is not among the open activities falls back to the
        // first one instead of showing nothing.
        if (param is ActivityType && _activities.Exists(a => a.type == (ActivityType)param))
        {
            _current = (ActivityType)param;
        }
        Select(_current);
    }

    void Select(ActivityType type)
    {
        _current = type;
        var tabs = UIGridItems.Fill<ActivityTabItem>(View.tabGrid, "ActivityTabItem", _activities.Count);
        ActivityData selected = null;
        for (int i = 0; i < tabs.Count; i++)
        {
            ActivityData data = _activities[i];
            tabs[i].SetData(data, ActivityDataManager.GetInstance().GetProxy(data.type).HasNotify(), data.type == type);
            // data is declared inside the loop, so each tab's click handler selects its own
            // activity.
            UIEventListener.Get(tabs[i].gameObject).onClick = go => Select(data.type);
            if (data.type == type)
            {
                selected = data;
            }
        }
        App.GUIMgr.RmvAllSubviews(View);
        // selected is always found, because every type passed to Select comes from _activities. A
        // subViewID of None leaves the content empty.
        if (selected.subViewID != GUIViewId.None)
        {
            App.TaskMgr.Exec(App.GUIMgr.AddSubviewCoroutine(View, View.content, selected.subViewID, Vector3.zero, null, selected.subViewID, selected));
        }
    }
}
