/*
 * Runs the alliance panel. On open it reads the player's membership, title and permissions to
 * build the allowed menu entries, replaces a disallowed selection with a default, and hands both
 * to the view. Selections come back through onSelectShowView, which maps each entry to a subview,
 * hides the current one and shows the new one. A subview is loaded by coroutine the first time it
 * is needed, and its mediator is then cached. Event listeners refresh the menu badges, and a
 * change of title rebuilds the whole menu.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AllianceMediator : Mediator<AllianceView>
{
    /// <summary>
    /// Mediators of subviews that have finished loading, keyed by view id. Entries are added only
    /// in the load callback, and OnRemove forwards removal to each of them.
    /// </summary>
    Dictionary<GUIViewId, IShowHideMediator> mMediatorDic = new Dictionary<GUIViewId, IShowHideMediator>();

    /// <summary>
    /// The subview chosen for display. It is set before a load starts, so the load callback can
    /// tell whether the user has since picked another view.
    /// </summary>
    GUIViewId mCurShowViewId;

    /// <summary>
    /// Maps each menu entry to its subview. GUIViewId.None marks entries that run an action instead
    /// of opening a view. onSelectShowView indexes this map directly, so every menu id the view
    /// reports must be a key here.
    /// </summary>
    Dictionary<AllianceFuncMenuId, GUIViewId> mMenuViewMap = new Dictionary<AllianceFuncMenuId, GUIViewId>();

    /// <summary>
    /// Views whose load is still running. This stops repeated clicks from starting a second load or
    /// adding a duplicate key to mMediatorDic.
    /// </summary>
    HashSet<GUIViewId> mAddingViewSet = new HashSet<GUIViewId>();

    proto_structs.AllianceTitle mCurTitle;
    bool mCurHasAlliance;

    int mNeedLoadedViewCount;

    public override void OnRegister()
    {
        base.OnRegister();
        View.Init();
        View.hdlChangeMenu = onSelectShowView;
        AddListener(EventId.AllianceRaidCount, onUpdateRaidCount);
        AddListener(EventId.AllianceInfoReceived, OnAllianceInfoUpdate);
        AddListener(EventId.AllianceGiftOperationUpdate, OnAllianceGiftUpdate);
        AddListener(EventId.PlayerUpdate, onPlayerInfoUpdate);
        AddListener(EventId.AllianceTerritoryRankInfoUpdate, OnTerritoryRankInfoUpdate);
        mMenuViewMap.Add(AllianceFuncMenuId.Join, GUIViewId.None);
        mMenuViewMap.Add(AllianceFuncMenuId.Recommend, GUIViewId.AllianceRecommendView);
        mMenuViewMap.Add(AllianceFuncMenuId.Board, GUIViewId.AllianceBoardView);
        mMenuViewMap.Add(AllianceFuncMenuId.Search, GUIViewId.AllianceSearchView);
        mMenuViewMap.Add(AllianceFuncMenuId.Create, GUIViewId.AllianceCreateView);
        mMenuViewMap.Add(AllianceFuncMenuId.Info, GUIViewId.AllianceInfoView);
        mMenuViewMap.Add(AllianceFuncMenuId.Contribute, GUIViewId.AllianceContributionView);
        mMenuViewMap.Add(AllianceFuncMenuId.CityWar, GUIViewId.AllianceCityWarView);
        mMenuViewMap.Add(AllianceFuncMenuId.BattleReport, GUIViewId.AllianceBattleReportView);
        mMenuViewMap.Add(AllianceFuncMenuId.Boss, GUIViewId.AllianceBossView);
        mMenuViewMap.Add(AllianceFuncMenuId.Territory, GUIViewId.AllianceTerritoryView);
        mMenuViewMap.Add(AllianceFuncMenuId.Members, GUIViewId.AllianceMembersView);
        mMenuViewMap.Add(AllianceFuncMenuId.Management, GUIViewId.AllianceManagementView);
        mMenuViewMap.Add(AllianceFuncMenuId.Quite, GUIViewId.None);

        EventDelegate.Add(View.tglJoin.onChange, OnToggleChange);
        EventDelegate.Add(View.tglCreate.onChange, OnToggleChange);

        View.InitToggleLabel();

        View.tglJoin.gameObject.SetActive(false);
        View.tglCreate.gameObject.SetActive(false);
    }

    public override void OnRemove()
    {
        foreach (var item in mMediatorDic)
        {
            item.Value.OnRemove();
        }
        base.OnRemove();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        // The parameter is read as an object array; its fourth element, when present, is the menu
        // id as a boxed int. With three or fewer elements, Info is requested.
        object[] param_arr = param as object[];
        AllianceFuncMenuId menuId = AllianceFuncMenuId.Info;
        if (param_arr.Length > 3)
        {
            menuId = (AllianceFuncMenuId)(int)param_arr[3];
        }
        showFuncView(menuId);
    }

    public void OnToggleChange()
    {
        if (View.tglJoin.value)
        {
            View.onFuncMenuSelect(AllianceFuncMenuId.Join);
            View.menuListView.gameObject.SetActive(true);
        }
        else if (View.tglCreate.value)
        {
            View.onFuncMenuSelect(AllianceFuncMenuId.Create);
            View.menuListView.gameObject.SetActive(false);
        }
    }

    void showFuncView(AllianceFuncMenuId selectMenuId)
    {
        // Example: a player without an alliance who asks for Info gets Recommend, Board, Search
        // and Create, and the selection falls back to Recommend.
        AllianceFuncMenuId defaultMenuId = AllianceFuncMenuId.None;
        HashSet<AllianceFuncMenuId> menuIdSet = new HashSet<AllianceFuncMenuId>();
        mCurTitle = App.ProxyMgr.PlayerProxy.player.allianceTitle;
        mCurHasAlliance = App.ProxyMgr.AllianceProxy.HasAlliance();
        if (mCurHasAlliance)
        {
            menuIdSet.Add(AllianceFuncMenuId.Info);
            menuIdSet.Add(AllianceFuncMenuId.Contribute); //联盟贡献
            menuIdSet.Add(AllianceFuncMenuId.CityWar); //联盟要塞
            menuIdSet.Add(AllianceFuncMenuId.BattleReport); //战报
            menuIdSet.Add(AllianceFuncMenuId.Boss); //联盟boss
            menuIdSet.Add(AllianceFuncMenuId.Territory); //领地
            menuIdSet.Add(AllianceFuncMenuId.Members);
            if (App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.dismiss_alliance) ||
                App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.join_set) ||
                App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.require_level_set) ||
                App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.deal_application))
            {
                menuIdSet.Add(AllianceFuncMenuId.Management);
            }
            // Quite is offered to every non-leader; the leader never sees it.
            if (App.ProxyMgr.PlayerProxy.player.allianceTitle != proto_structs.AllianceTitle.ALLIANCE_TITLE_LEADER)
            {
                menuIdSet.Add(AllianceFuncMenuId.Quite);
            }
            defaultMenuId = AllianceFuncMenuId.Info;
        }
        else
        {
            menuIdSet.Add(AllianceFuncMenuId.Recommend);
            menuIdSet.Add(AllianceFuncMenuId.Board);
            menuIdSet.Add(AllianceFuncMenuId.Search);
            menuIdSet.Add(AllianceFuncMenuId.Create);
            defaultMenuId = AllianceFuncMenuId.Recommend;
        }

        if (!menuIdSet.Contains(selectMenuId))
        {
            selectMenuId = defaultMenuId;
        }
        View.UpdateToggleAndMenuItem(selectMenuId);
        setFuncMenu(menuIdSet, selectMenuId);
    }

    System.Collections.IEnumerator addFuncView(GUIViewId viewId, Action<GUIView> onLoadedFinish)
    {
        Vector3 localPos = Vector3.zero;
        // The create and banner views sit 379 units left of the subview parent; all other views
        // sit at its origin.
        if (viewId == GUIViewId.AllianceCreateView || viewId == GUIViewId.AllianceBannerView)
        {
            localPos.x = -379f;
        }
        yield return App.GUIMgr.AddSubviewCoroutine(View, View.subViewParentObj, viewId, localPos, onLoadedFinish);
    }

    void setFuncMenu(HashSet<AllianceFuncMenuId> menuIdSet, AllianceFuncMenuId selectMenuId)
    {
        // The toggles are set only for Create and the join family of entries; selections made
        // inside an alliance leave them as they are.
        if (selectMenuId == AllianceFuncMenuId.Create)
        {
            View.tglCreate.value = true;
        }
        else if (selectMenuId == AllianceFuncMenuId.Join || selectMenuId == AllianceFuncMenuId.Recommend || selectMenuId == AllianceFuncMenuId.Search || selectMenuId == AllianceFuncMenuId.Board)
        {
            View.tglJoin.value = true;
        }

        View.LoadFuncMenu(menuIdSet, GetUnReadCount(), GetSpecialNotify());
        View.SetShowMenu(selectMenuId);
    }

    private IShowHideMediator getMediator(GUIViewId viewId)
    {
        if (mMediatorDic.ContainsKey(viewId))
        {
            return mMediatorDic[viewId];
        }
        return null;
    }

    /// <summary>
    /// Builds the badge counts. BattleReport always gets the raid count, Management gets the
    /// application count only once alliance info exists, and Territory gets 1 while a rank reward
    /// is unclaimed.
    /// </summary>
    Dictionary<AllianceFuncMenuId, uint> GetUnReadCount()
    {
        Dictionary<AllianceFuncMenuId, uint> data = new Dictionary<AllianceFuncMenuId, uint>();
        data.Add(AllianceFuncMenuId.BattleReport, App.ProxyMgr.AllianceProxy.raidCount);
        if (App.ProxyMgr.AllianceProxy.allianceInfo != null)
        {
            data.Add(AllianceFuncMenuId.Management, App.ProxyMgr.AllianceProxy.allianceInfo.applicationCount);
        }
        if (App.ProxyMgr.AllianceTerritoryProxy.IsTerritoryRankRewardNotClaimed())
        {
            data.Add(AllianceFuncMenuId.Territory, 1);
        }
        return data;
    }

    Dictionary<AllianceFuncMenuId, int> GetSpecialNotify()
    {
        // Info gets a notice of 1 while the gift flag is set; otherwise the map is empty.
        Dictionary<AllianceFuncMenuId, int> data = new Dictionary<AllianceFuncMenuId, int>();
        if (UpgradeHintFunc.HasAllianceGiftFlag())
        {
            data.Add(AllianceFuncMenuId.Info, 1);
        }
        return data;
    }

    void onRefreshReceived(object param)
    {
        AllianceFuncMenuId newMenu = (AllianceFuncMenuId)(int)param;
        showFuncView(newMenu);
    }

    void onUpdateRaidCount(object param)
    {
        View.updateFuncMenu(AllianceFuncMenuId.BattleReport, App.ProxyMgr.AllianceProxy.raidCount);
    }
    
    void OnAllianceInfoUpdate(object param)
    {
        View.updateFuncMenu(AllianceFuncMenuId.Management, App.ProxyMgr.AllianceProxy.allianceInfo.applicationCount);
    }

    void OnAllianceGiftUpdate(object param)
    {
        View.updateFuncMenu(AllianceFuncMenuId.Info, 0, UpgradeHintFunc.HasAllianceGiftFlag() ? 1 : 0);
    }
    void OnTerritoryRankInfoUpdate(object param)
    {
        // The Territory badge is set back to 0 after the reward is claimed, so the badge clears.
        if (App.ProxyMgr.AllianceTerritoryProxy.IsTerritoryRankRewardNotClaimed())
        {
            View.updateFuncMenu(AllianceFuncMenuId.Territory, 1);
        }
        else
        {
            View.updateFuncMenu(AllianceFuncMenuId.Territory, 0);
        }
    }

    void onPlayerInfoUpdate(object param)
    {
        // Only a change of title does anything here. An update that keeps the same title returns
        // at once, even if membership changed.
        if (mCurTitle == App.ProxyMgr.PlayerProxy.player.allianceTitle)
        {
            return;
        }
        // When membership itself changed, the proxy's cached data is dropped and alliance info and
        // the raid list are requested again.
        if (mCurHasAlliance != App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            App.ProxyMgr.AllianceProxy.ClearCacheData();
            App.ProxyMgr.AllianceProxy.GetAllianceInfo();
            App.ProxyMgr.AllianceProxy.GetRaidList();
        }
        // None is in neither entry set, so the rebuild always lands on the default: Info inside an
        // alliance, Recommend outside one.
        showFuncView(AllianceFuncMenuId.None);
    }

    void onSelectShowView(AllianceFuncMenuId menuId)
    {
        if (mMenuViewMap[menuId] != GUIViewId.None)
        {
            onChangeShowView(mMenuViewMap[menuId]);
        }
        else switch (menuId)
            {
                case AllianceFuncMenuId.Quite:
                    onBtnQuitClicked();
                    break;
                case AllianceFuncMenuId.Join:
                    // Join has no view of its own, so it redirects the menu to Recommend.
                    View.SetShowMenu(AllianceFuncMenuId.Recommend);
                    break;
                default:
                    break;
            }
    }

    void onChangeShowView(GUIViewId viewId)
    {
        if (mCurShowViewId == viewId)
        {
            return;
        }
        IShowHideMediator m1 = getMediator(mCurShowViewId);
        if (m1 != null)
        {
            m1.Hide();
        }
        mCurShowViewId = viewId;
        IShowHideMediator m2 = getMediator(mCurShowViewId);
        if (m2 != null)
        {
            m2.Show();
        }
        else
        {
            // A load for this view is already running. Because its id is now current, that load's
            // callback will show it.
            if (mAddingViewSet.Contains(mCurShowViewId))
            {
                return;
            }
            mAddingViewSet.Add(mCurShowViewId);
            App.TaskMgr.Exec(addFuncView(mCurShowViewId, (funcView) =>
            {
                // A newly loaded view starts inactive and is shown only if it is still the current
                // selection.
                funcView.gameObject.SetActive(false);
                IShowHideMediator mediator = funcView.GetComponent<IShowHideMediator>();
                mMediatorDic.Add(funcView.viewId, mediator);
                if (mCurShowViewId == funcView.viewId)
                {
                    mediator.Show();
                }
            }));
        }
    }

    void onBtnQuitClicked()
    {
        // Leaving the alliance is requested only if the player confirms this dialog.
        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("popup.confirm_to_leave_alliance_1"), () =>
        {
            App.ProxyMgr.AllianceProxy.QuiteAlliance();
        }), null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }
}
