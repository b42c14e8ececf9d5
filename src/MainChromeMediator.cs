/*
 * Mediator for the main chrome that subscribes to game events and turns them into view refreshes.
 * Menus are shown or hidden through ShowMainChromeMenu and HideMainChromeMenu events. Showing
 * loads a menu prefab when no GameObject exists yet and resumes the existing one otherwise, and
 * any change to a top-left menu relays out that column. OnHeartBeat decides which conditional
 * menus should appear and runs on every heartbeat, on open and on scene switches. Resource bars
 * are refreshed through delayed tasks after city, research or building data arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using GDSKit;
using proto_structs;


/**
 * @MainChrome上的左下按钮区域（常显）。
 */
public class MainChromeMediator : Mediator<MainChrome>
{
    public override void OnRegister()
    {
        base.OnRegister();
        this.AddListener(EventId.CityReceived, OnCityRefresh);
        this.AddListener(EventId.ResearchDataReceived, OnResearchRefresh);
        this.AddListener(EventId.BuildingListReceived, OnBuildingRefresh);
        this.AddListener(EventId.MapDataReceived, OnMapDataUpdateEvent);
        this.AddListener(EventId.SceneSwitched, this.OnSceneSwitched);

        this.AddListener(EventId.FTEInited, this.OnFteInit);
        this.AddListener(EventId.FTEFinish, this.OnFteFinish);
        this.AddListener(EventId.HeartBeat, this.OnHeartBeat);

        this.AddListener(EventId.ShowMainChromeMenu, this.OnShowMainChromeMenu);
        this.AddListener(EventId.HideMainChromeMenu, this.OnHideMainChromeMenu);

        this.AddListener(EventId.AllianceHelpUpdated, this.OnAllianceHelpUpdated);
        this.AddListener(EventId.PlayerUpdate, this.OnPlayerUpdate);
        this.AddListener(EventId.FortressSimpleInfoRecv, this.OnRecvFortressSimpleInfo);
        this.AddListener(EventId.AttackerMarchesReceived, this.OnAttackerMarchesReceived);
        this.AddListener(EventId.OnBuffDialogListUpdate, this.OnVisibleBuffUpdate);
        this.AddListener(EventId.PlayerItemBuffUpdate, this.OnVisibleBuffUpdate);
        this.AddListener(EventId.OnFullMapShowStatusUpdate, this.OnFullMapShowStatusUpdate);

    }
    
    private void OnShowMainChromeMenu(object param)
    {
        // The event payload is the menu name.
        var menuName = param as string;
        var menu = View.GetMenuGameObject(menuName);
        if (menu == null)
        {
            View.LoadMenuPrefab(menuName);
        }
        else
        {
            var menuBehaviour = menu.GetComponent<ChromeIconsMenu>();
            menuBehaviour.Resume();
        }
        if (MainChrome.kLeftTopMenus.Contains(menuName))
        {
            View.LayoutTopLeftIconMenus();
        }
    }
    
    private void OnHideMainChromeMenu(object param)
    {
        var menuName = param as string;
        var menu = View.GetMenuGameObject(menuName);
        // Hiding a menu that has no GameObject changes nothing except the possible relayout.
        if (menu != null)
        {
            var menuBehaviour = menu.GetComponent<ChromeIconsMenu>();
            menuBehaviour.Hide();
        }
        if (MainChrome.kLeftTopMenus.Contains(menuName))
        {
            View.LayoutTopLeftIconMenus();
        }
    }

    private void AttachChildrenMediators()
    {

    }

    private void RemoveChildrenMediators()
    {
        // Removes the mediator of every menu in menu_list_ before the base removal runs.
        foreach (var kvp in this.View.menu_list_)
        {
            App.Game.RemoveMediator(kvp.Value);
        }
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AttachChildrenMediators();
        // Fills the resource bars after a delay, with animation, when the chrome opens.
        App.TaskMgr.Exec(new DelayTask(UpdateResourceIndicator(true)));
        OnLoginRewardReceived(null);
        if(AppEnv.IsFTE)
        {
            // During FTE the top-left menus start hidden, because OnFteInit(false) hides them.
            this.OnFteInit(false);
        }
        // Level threshold for the general recruit menu, read from the unlock_lucky_draw config
        // entry. OnHeartBeat reads it, so it must be set before the call below.
        unlockGameLevel = GDSKit.function_unlock.GetInstance("unlock_lucky_draw").game_level;
        // Checks the conditional menus once right away instead of waiting for the first heartbeat.
        OnHeartBeat(null);
    }

    /**
     * 资源条更新
     */
    private System.Collections.IEnumerator UpdateResourceIndicator(bool isNeedAni)
    {
        // Reads the current amount and capacity of food, silver and wood. The task ends without
        // changes when the view has no resource menu.
        var cp = App.ProxyMgr.CityProxy;
        var food = cp.GetResourceULong(CityProxy.ResType.FOOD);
        var silver = cp.GetResourceULong(CityProxy.ResType.SILVER);
        var wood = cp.GetResourceULong(CityProxy.ResType.WOOD);

        var foodCapacity = cp.GetResourceCapacity(CityProxy.ResType.FOOD);
        var silverCapacity = cp.GetResourceCapacity(CityProxy.ResType.SILVER);
        var woodCapacity = cp.GetResourceCapacity(CityProxy.ResType.WOOD);

        var resource_menu = this.View.GetResourceMenu();
        if (resource_menu == null) yield break;
        resource_menu.SetData(foodCapacity, food, silverCapacity, silver, woodCapacity, wood, isNeedAni);
    }
    
    public override void OnRemove()
    {
        RemoveChildrenMediators();
        base.OnRemove();
    }

    /**
     * 场景
     */
    private void OnSceneSwitched(object param)
    {
        // The compass shows only in the map scene. A payload that is not this tuple type skips the
        // compass change, but the menus are still checked again.
        var args = param as Tupple<SceneId, object>;
        if (args != null)
        {
            var id = args.Item1;
            if (id == SceneId.scn_map)
            {
                View.ShowHomeCompass();
            }
            else
            {
                View.HideHomeCompass();
            }
        }
        OnHeartBeat(null);
    }
    private void OnFteInit(object param)
    {
        // The payload must be a bool, because unboxing any other value throws. When it is true,
        // nothing changes.
        var isInFTE = (bool)param;
        if (!isInFTE)
        {
            this.View.SetTopLeftIconMenuVisible(false);
        }
    }
    private void OnFteFinish(object param)
    {
        // After FTE the top-left column is visible unless IsFunctionHidden(5) reports the function
        // as hidden.
        this.View.SetTopLeftIconMenuVisible(!App.ProxyMgr.ApplicationProxy.IsFunctionHidden(5));
        OnLoginRewardReceived(null);
        View.LayoutTopLeftIconMenus();
    }
    
    private void OnHeartBeat(object param)
    {
        this.View.TopLeftMenu.OnHeartBeat();
        
        if (CityAttackedMenuMediator.ShowCityAttackerMenu())
        {
            // Every conditional menu receives a show or hide event on each heartbeat, so repeated
            // shows go through the same load-or-resume path.
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kCityAttackedMenu);
        }
        else
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, MainChrome.kCityAttackedMenu);
        }
        
        if (QuestMenuMediator.ShowQuestMenu())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kQuestMenu);
        }
        else
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, MainChrome.kQuestMenu);
        }

        if (PlotMenuMediator.ShowMenu())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kPlotMenu);
        }
        else
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, MainChrome.kPlotMenu);
        }

        if (this.View.CheckCapitalWarOpenState())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kCapitalWarMenu);
        }
        else
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, MainChrome.kCapitalWarMenu);
        }

        // The recruit menu is shown once the current mission level is strictly above
        // unlockGameLevel. This method never posts a hide for it.
        if(App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel() > this.unlockGameLevel)
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kGeneralRecruitMenu);
        }
    }

    /**
     * 事件
     */
    private void OnCityRefresh(object obj)
    {
        // 经过此做法，保证：联盟活动外城的建造事件滞后，
        App.TaskMgr.Exec(new DelayTask(UpdateResourceIndicator(true), 0.1f));
        UpdateHomeCompass();
    }

    private void OnResearchRefresh(object obj)
    {
        // 经过此做法，保证：联盟活动外城的研究事件滞后，
        App.TaskMgr.Exec(new DelayTask(UpdateResourceIndicator(true), 0.1f));
        UpdateHomeCompass();
    }

    private void UpdateHomeCompass()
    {
        // The compass may be absent, so it is refreshed only when present.
        if (null != View.homeCompass)
        {
            View.homeCompass.Refresh();
        }
    }

    private void OnBuildingRefresh(object obj)
    {
        App.TaskMgr.Exec(new DelayTask(UpdateResourceIndicator(true)));
    }

    /**
    * 更新自身的领地数据
    */
    private void OnMapDataUpdateEvent(object param)
    {
        // Map data refreshes the compass only while the map scene is active.
        if (App.SceneMgr.IsInMapScene)
        {
            this.View.RefreshHomeCompass();
        }
    }

    private void OnPlayerUpdate(object param)
    {
        // Player updates and alliance-help updates both refresh the help menu through the view.
        this.View.RefreshAllianceHelpMenu();
    }

    private void OnAllianceHelpUpdated(object param)
    {
        this.View.RefreshAllianceHelpMenu();
    }

    /**
    * 每日奖励事件
    */
    private void OnLoginRewardReceived(object param)
    {
    }

    private void OnRecvFortressSimpleInfo(object param)
    {
        this.View.CheckFortressStatus();
    }

    private void OnAttackerMarchesReceived(object param)
    {
        this.View.UpdateAttackersMenu();
    }

    private void OnVisibleBuffUpdate(object param)
    {
        this.View.UpdateBuffMenu();
    }
    
    private void OnFullMapShowStatusUpdate(object param)
    {
        // True means the full map is showing, so the chrome menus are hidden; false brings them
        // back.
        var isShow = (bool)param;
        if (isShow)
        {
            this.View.HideMainChromeMenu_EnterFullMapScene();
        }
        else
        {
            this.View.ShowMainChromeMenu_ExitFullMapScene();
        }
    }
    
    int unlockGameLevel;
    bool is_show_protect_menu;
}
