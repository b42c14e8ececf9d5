/*
 * Hosts the camp leadership window with three tabs: information, skills and log. Each tab's
 * sub-view is created on its first click through GUIMgr.AddSubview, and its mediator is cached by
 * view id. Later clicks show that mediator and hide every other cached one. An optional second
 * element of the open parameter names an information sub-view, which is posted as an event the
 * next time the information tab is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using CampLeaderSubViewType = CampLeaderElectView.SubViewType;

public class CampLeaderShipMediator : Mediator<CampLeaderShipView>
{
    /// <summary>
    /// One entry per tab that has been created; a view id is added once, in the AddSubview
    /// callback.
    /// </summary>
    private Dictionary<GUIViewId, IShowHideMediator> mChildrenMediator = new Dictionary<GUIViewId, IShowHideMediator>();
    /// <summary>
    /// Pending sub-view for the information tab; none means there is nothing to forward.
    /// </summary>
    CampLeaderSubViewType info_view_type;

    public CampLeaderShipMediator()
    {
        
    }

    public override void OnRegister()
    {
        base.OnRegister();

        View.Init(OnMenuClicked, GUIViewId.CampLeaderInformationView);
        UpdateView();
    }

    public override void OnOpen(object param)
    {
        // Expects an object array whose element 1 holds the sub-view as an int, e.g. { anything, 2
        // } selects sub-view 2.
        var list = param as object[];

        base.OnOpen(param);

        if (list.Length >= 2)
        {
            info_view_type = (CampLeaderSubViewType)((int)list[1]);
        }
        else
        {
            info_view_type = CampLeaderSubViewType.none;
        }
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    private void UpdateView()
    {
        List<CampLeaderShipViewItem.MenuItemInfo> menuItemInfoList = new List<CampLeaderShipViewItem.MenuItemInfo>();
        menuItemInfoList.Add(new CampLeaderShipViewItem.MenuItemInfo(GUIViewId.CampLeaderInformationView, "menu_info", DI18n.T("button.camp_info")));
        menuItemInfoList.Add(new CampLeaderShipViewItem.MenuItemInfo(GUIViewId.CampLeadershipSkillView, "menu_skill", DI18n.T("button.camp_skill")));
        menuItemInfoList.Add(new CampLeaderShipViewItem.MenuItemInfo(GUIViewId.CampLeadershipLogView, "menu_history", DI18n.T("button.camp_log")));
        View.SetData(menuItemInfoList);
    }

    private void OnMenuClicked(GUIViewId viewId)
    {
        // Already created: switch to it without creating it again.
        if (mChildrenMediator.ContainsKey(viewId))
        {
            this.ShowChildView(viewId);
            return;
        }
        App.GUIMgr.AddSubview(View, View.childViewParent, viewId, Vector3.zero, (GUIView view) =>
        {
            IShowHideMediator mediator = view.GetComponent<IShowHideMediator>();
            mChildrenMediator.Add(viewId, mediator);

            this.ShowChildView(viewId);
        });
    }

    private void ShowChildView(GUIViewId viewId)
    {
        foreach (KeyValuePair<GUIViewId, IShowHideMediator> item in mChildrenMediator)
        {
            if (item.Key == viewId)
            {
                item.Value.Show();
                // The pending sub-view is posted after Show and then cleared, so it applies only
                // once.
                if (viewId == GUIViewId.CampLeaderInformationView && info_view_type != CampLeaderSubViewType.none)
                {
                    App.EventMgr.Post(EventId.CampLeaderElectViewAotoChange, info_view_type);
                    info_view_type = CampLeaderSubViewType.none;
                }
            }
            else
            {
                item.Value.Hide();
            }
        }
    }
}
