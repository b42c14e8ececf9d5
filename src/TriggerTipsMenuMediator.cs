/*
 * Drives the trigger-tips icon from the TriggerTipsControl reached through MainChrome. It shows
 * the icon content while the control has entries and toggles the unfold list on button clicks. The
 * list is refreshed on data-change events only while it is open, and it is hidden on clicks
 * elsewhere, on scene clicks, or when another menu shows its detail. mHasShowUnfoldView records
 * whether the list is open, and the new-message marker is only updated while it is closed.
 * Clicking a list item opens the dialog or map focus for that category, then closes the list.
 */
using proto_structs;
using UnityEngine;

public class TriggerTipsMenuMediator : Mediator<TriggerTipsMenu>
{
    bool mHasShowUnfoldView = false;

    public override void OnRegister()
    {
        base.OnRegister();
        mHasShowUnfoldView = false;
        // The view's delegates are filled here, so clicks reach this mediator only after
        // registration.
        View.hdlOnTipButtonClicked += OnTipButtonClicked;
        View.hdlOnUnfoldViewClicked += OnUnfoldViewClicked;
        AddListener(EventId.HeartBeat, HeartBeat);
        AddListener(EventId.NGUIEvent, OnNguiInput);
        AddListener(EventId.SceneClick, OnSceneClick);
        AddListener(EventId.OnMenuShowDetail, OnMenuShowDetail);
        
        // These two events come from TriggerTipsMenuControl whenever its flag or list changes.
        AddListener(EventId.TriggerTipsNewMsgChange, (param) =>
            {
                OnNewMsgTips();
            });
        AddListener(EventId.TriggerTipsUnfoldDataChange, (param) =>
            {
                UpdateUnfoldViewData();
            });
    }

    /// <summary>
    /// Opening resets everything to closed and hidden, then re-derives the marker and icon
    /// visibility from the control, so the icon returns if entries exist.
    /// </summary>
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        ResetStatus();
        OnNewMsgTips();
        UpdateUnfoldViewData();
    }

    /// <summary>
    /// Heartbeats reach the list only while it is open.
    /// </summary>
    void HeartBeat(object param)
    {
        if (mHasShowUnfoldView)
        {
            View.HeartBeat();
        }
    }

    /// <summary>
    /// The param arrives as a boxed int. ShowUnfoldView posts this event with TriggerTips itself,
    /// so only another menu's detail closes the list.
    /// </summary>
    void OnMenuShowDetail(object param)
    {
        MainChrome.MenuId id = (MainChrome.MenuId)((int)param);
        if (id != MainChrome.MenuId.TriggerTips)
        {
            HideUnfoldView();
        }
    }

    /// <summary>
    /// Any NGUI click on an object outside this mediator's hierarchy closes the list. Clicks on the
    /// icon or the list itself are left to their own handlers.
    /// </summary>
    void OnNguiInput(object param)
    {
        GUIMgr.NGUIEvent evt = param as GUIMgr.NGUIEvent;
        if (evt.funcName == "OnClick" && 
            (evt.go.GetComponentInParent<TriggerTipsMenuMediator>() == null))
        {
            HideUnfoldView();
        }
    }

    void OnSceneClick(object param)
    {
        HideUnfoldView();
    }

    void ResetStatus()
    {
        HideUnfoldView();
        HideMenu();
        View.SetNewMsgTips(false);
    }

    /// <summary>
    /// With entries, the icon content is shown, but list data is pushed only while the list is
    /// open. With none, both the list and the icon are hidden.
    /// </summary>
    void UpdateUnfoldViewData()
    {
        if (App.GUIMgr.MainChrome.TriggerTipsControl.UnfoldDataInfo.Count > 0)
        {
            ShowMenu();
            if (!mHasShowUnfoldView)
            {
                return;
            }
            View.UpdateUnfoldViewInfo(App.GUIMgr.MainChrome.TriggerTipsControl.UnfoldDataInfo);
        }
        else
        {
            HideUnfoldView();
            HideMenu();
        }
    }

    void HideUnfoldView()
    {
        View.SetUnfoldViewStatus(false);
        mHasShowUnfoldView = false;
    }

    /// <summary>
    /// Does nothing when there is nothing to list. The flag is set before UpdateUnfoldViewData,
    /// which would otherwise return before pushing data.
    /// </summary>
    void ShowUnfoldView()
    {
        if (App.GUIMgr.MainChrome.TriggerTipsControl.UnfoldDataInfo.Count == 0) return;
        App.EventMgr.Post(EventId.OnMenuShowDetail, MainChrome.MenuId.TriggerTips);
        View.SetUnfoldViewStatus(true);
        mHasShowUnfoldView = true;
        View.SetNewMsgTips(false);
        UpdateUnfoldViewData();
    }
    
    /// <summary>
    /// The marker stays as it is while the list is open.
    /// </summary>
    void OnNewMsgTips()
    {
        if (mHasShowUnfoldView) return;
        View.SetNewMsgTips(App.GUIMgr.MainChrome.TriggerTipsControl.HasNewMsg);
    }
    
    void ShowMenu()
    {
        Utils.SetActive(View.content, true);
    }

    void HideMenu()
    {
        Utils.SetActive(View.content, false);
    }

    /// <summary>
    /// Clearing HasNewMsg here posts no event. Because SetNewMsg posts only when the flag turns
    /// from false to true, clearing it lets the next piece of news post again.
    /// </summary>
    void OnTipButtonClicked()
    {
        App.GUIMgr.MainChrome.TriggerTipsControl.HasNewMsg = false;
        if (mHasShowUnfoldView)
        {
            HideUnfoldView();
        }
        else
        {
            ShowUnfoldView();
        }
    }

    /// <summary>
    /// Every item click closes the list, even when the boss case opens nothing. Treasure and
    /// CityWar open the same dialog and pass their type to tell them apart. Mass marches open the
    /// defense list whenever any defense march exists.
    /// </summary>
    void OnUnfoldViewClicked(TriggerTipsMenuControl.UnfoldViewType type)
    {
        switch (type)
        {
            case TriggerTipsMenuControl.UnfoldViewType.Transport:
                {
                    // 跳转到资源运输
                    App.GUIMgr.OpenDialog(GUIDialogId.TransportList);
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.AllianceBoss:
                {
                    var myOpenBoss = App.ProxyMgr.AllianceBossProxy.GetMyOpenBoss();

                    if (myOpenBoss != null)
                    {
                        App.GUIMgr.OpenDialog(GUIDialogId.AllianceMonsterList, myOpenBoss, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    }
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.Treasure:
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.TreasureListDialog, TriggerTipsMenuControl.UnfoldViewType.Treasure, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.MassMarch:
                {
                    MassMarchType massType = App.ProxyMgr.MarchProxy.MassDefenseCount > 0 ? MassMarchType.MASS_MARCH_TYPE_DEFENSE : MassMarchType.MASS_MARCH_TYPE_ATTACK;
                    App.GUIMgr.OpenDialog(GUIDialogId.MassList, massType);
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.CityDefense:
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.CityDefense);
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.AllianceTransTroop:
                {
                    FindTroopMarch();
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.CityWar:
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.TreasureListDialog, TriggerTipsMenuControl.UnfoldViewType.CityWar, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                }
                break;

        }

        HideUnfoldView();
    }

    /// <summary>
    /// Takes the first march, in the dictionary's enumeration order, that is an alliance territory
    /// troop-transfer march owned by the current player. Dialogs are closed first; the callback
    /// then either enters the map scene focused on that march, or focuses it directly if the map is
    /// already loaded.
    /// </summary>
    void FindTroopMarch()
    {
        var marchs = App.ProxyMgr.MarchProxy.AllMarches;
        string marchID = string.Empty;
        foreach (var march in marchs.Values)
        {
            if (march.MarchInfo.marchType == MarchType.ALLIANCE_TERRITORY_TRANS_TROOP_MARCH &&
                march.MarchInfo.playerInfo.rpPlayerInfo.playerId.Equals(App.ProxyMgr.PlayerProxy.playerId))
            {
                marchID = march.MarchInfo.id;
                break;
            }
        }

        if (marchID.Equals(string.Empty))
        {
            Debug.Log("CAN NOT FIND TROOP MARCH!!!");
        }
        else
        {
            App.GUIMgr.CloseAllDialogs(() => 
            {
                if (!App.SceneMgr.IsInMapScene)
                {
                    GameUtils.SwitchToMapScene(new SceneMap.EnterArg{action = SceneMap.EnterArg.Action.FocusOnMarch, marchId = marchID});
                }
                else
                {
                    MapView.Current.SetFocusMarch(marchID, true);
                }
            });
        }
    }

}
