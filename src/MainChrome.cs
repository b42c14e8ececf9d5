/*
 * Keeps the main HUD's menus, each identified by a string name that is also the prefab name loaded
 * by LoadMenuPrefab. LoadMenuPrefab instantiates the prefab, records it in menu_list_, parents it
 * under TopLeftMenu or this object, initializes it and attaches a mediator type looked up by the
 * same name. Elsewhere in the class, menus are shown or hidden by posting ShowMainChromeMenu or
 * HideMainChromeMenu with a name, and looked up again through GetMenu or GetMenuGameObject.
 * Opening and closing the event menu, and entering or leaving the full map, swap groups of these
 * menus. The flags isEventMenuAnimating, is_event_menu_show and is_full_map_menu_show hold that
 * state, and the alliance-help, buff and capital-war refreshes read them to decide whether to act.
 */
using UnityEngine;
using System.Collections;
using GDSKit;
using proto_structs;
using System;
using LuaInterface;
using System.Collections.Generic;

public class MainChrome : Chrome
{
    /// <summary>
    /// Each of these strings is a menu name, the prefab name passed to App.ResMgr.Load, and the key
    /// in menu_list_, so the stored string value counts rather than the field name;
    /// kGiftPackageOfferMenu, for example, holds "OfferMenu".
    /// </summary>
    public static string kMapCoordMenu = "mapCoordMenu";
    public static string kResourceMenu = "ResourceMenu";
    public static string kConsoleMenu = "ConsoleMenu";
    public static string kJobMenu = "JobMenu";
    public static string kPayMenu = "PayMenu";
    public static string kMapMenu = "MapMenu";

	public static string kEventMenuClick = "EventMenuClick";

    public static string kCityInfoMenu = "CityInfoMenu";
    public static string kTriggerTipsMenu = "TriggerTipsMenu";
    public static string kPlayerInfoMenu = "PlayerInfoMenu";
    public static string kAttackersMenu = "AttackersMenu";
    public static string kQuestMenu = "QuestMenu";
    public static string kPlotMenu = "PlotMenu";
    public static string kCityAttackedMenu = "CityAttackedMenu";
    public static string kLoginRewardMenu = "LoginRewardMenu";
    /// <summary>
    /// kFirstPayMenu is listed in kLeftTopMenus but has no entry in either type map below.
    /// </summary>
    public static string kFirstPayMenu = "FirstPayMenu";
    public static string kDailyActivityMenu = "DailyActivityMenu";
    public static string kStrongerGuideMenu = "StrongerGuideMenu";
    public static string kOneArmBanditMenu = "OneArmBanditMenu";
    public static string kLuckyTurnTableMenu = "LuckyTurnTableMenu";
    public static string kGiftPackageOfferMenu = "OfferMenu";
    public static string kCampWarMenu = "CampWarMenu";
    public static string kAllianceHelpMenu = "AllianceHelpMenu";
    public static string kProtectMenu = "ProtectMenu";
    public static string kChatMenu = "ChatMenu";

	public static string kEventEntranceMenu = "EventEntranceMenu";

    public static string kMicrophoneMenu = "MicrophoneMenu";
    public static string kMapGuideMenu = "MapGuideMenu";
    public static string kCapitalWarMenu = "CapitalWarMenu";
    public static string kBuffMenu = "BuffMenu";
    public static string kGeneralRecruitMenu = "GeneralRecruitMenu";
    public static string kFullMapMenu = "FullMapMenu";

    /// <summary>
    /// Maps a menu name to the component class of that menu; kFirstPayMenu has no entry here.
    /// </summary>
    static Dictionary<string, System.Type> kNameToMenuType = new Dictionary<string, Type>()
    {
        { kMapCoordMenu,typeof(MapCoordMenu) },
        { kResourceMenu,typeof(ResourceMenu) },
        { kConsoleMenu,typeof(ConsoleMenu) },
        { kJobMenu,typeof(JobMenu) },
        { kPayMenu,typeof(PayMenu) },
        { kMapMenu,typeof(MapMenu)},
        { kEventMenuClick,typeof(EventMenuClick)},
        { kCityInfoMenu,typeof(CityInfoMenu)},
        { kTriggerTipsMenu,typeof(TriggerTipsMenu)},
        { kPlayerInfoMenu,typeof(PlayerInfoMenu)},
        { kAttackersMenu,typeof(AttackersMenu)},
        { kQuestMenu,typeof(QuestMenu)},
        { kPlotMenu,typeof(PlotMenu)},
        { kCityAttackedMenu,typeof(CityAttackedMenu)},
        { kLoginRewardMenu, typeof(LoginRewardMenu)},
        { kDailyActivityMenu, typeof(DailyActivityMenu)},
        { kStrongerGuideMenu, typeof(StrongerGuideMenu)},
        { kOneArmBanditMenu, typeof(OneArmBanditMenu)},
        { kLuckyTurnTableMenu, typeof(LuckyTurnTableMenu)},
        { kGiftPackageOfferMenu, typeof(OfferMenu)},
        { kCampWarMenu, typeof(CampWarMenu)},
        { kAllianceHelpMenu, typeof(AllianceHelpMenu)},
        { kProtectMenu, typeof(ProtectMenu)},
        { kChatMenu, typeof(ChatMenu)},
        { kEventEntranceMenu ,typeof(EventEntranceMenu)},
        { kMicrophoneMenu ,typeof(MicrophoneMenu)},
        { kMapGuideMenu ,typeof(MapGuideMenu)},
        { kCapitalWarMenu,typeof(CapitalWarMenu)},
        { kBuffMenu,typeof(BuffMenu)},
        { kGeneralRecruitMenu,typeof(GeneralRecruitMenu)},
        { kFullMapMenu,typeof(FullMapMenu)}
    };

    /// <summary>
    /// LoadMenuPrefab attaches the mediator listed here after the menu is instantiated;
    /// kResourceMenu, kEventEntranceMenu and kFirstPayMenu have no entry, so no mediator is
    /// attached to them by that method.
    /// </summary>
    static Dictionary<string, System.Type> kNameToMenuMediatorType = new Dictionary<string, Type>()
    {
        { kMapCoordMenu,typeof(MapCoordMenuMediator) },
        { kConsoleMenu,typeof(ConsoleMenuMediator) },
        { kJobMenu,typeof(JobMenuMediator) },
        { kPayMenu,typeof(PayMenuMediator) },
        { kMapMenu,typeof(MapMenuMediator)},
        { kEventMenuClick,typeof(EventMenuMediator)},
        { kCityInfoMenu,typeof(CityInfoMenuMediator)},
        { kTriggerTipsMenu,typeof(TriggerTipsMenuMediator)},
        { kPlayerInfoMenu,typeof(PlayerInfoMenuMediator)},
        { kAttackersMenu,typeof(AttackersMenuMediator)},
        { kQuestMenu,typeof(QuestMenuMediator)},
        { kPlotMenu,typeof(PlotMenuMediator)},
        { kCityAttackedMenu,typeof(CityAttackedMenuMediator)},
        { kLoginRewardMenu, typeof(LoginRewardMenuMediator)},
        { kDailyActivityMenu, typeof(DailyActivityMenuMediator)},
        { kStrongerGuideMenu, typeof(StrongerGuideMenuMediator)},
        { kOneArmBanditMenu, typeof(OneArmBanditMenuMediator)},
        { kLuckyTurnTableMenu, typeof(LuckyTurnTableMediator)},
        { kGiftPackageOfferMenu, typeof(OfferMenuMediator)},
        { kCampWarMenu, typeof(CampWarMenuMediator)},
        { kAllianceHelpMenu, typeof(AllianceHelpMenuMediator)},
        { kProtectMenu, typeof(ProtectMenuMediator)},
        { kChatMenu, typeof(ChatMenuMediator)},
        { kMicrophoneMenu ,typeof(MicrophoneMenuMediator)},
        { kMapGuideMenu ,typeof(MapGuideMenuMediator)},
        { kCapitalWarMenu,typeof(CapitalWarMenuMediator)},
        { kBuffMenu,typeof(BuffMenuMediator)},
        { kGeneralRecruitMenu,typeof(GeneralRecruitMenuMediator)},
        { kFullMapMenu,typeof(FullMapMenuMediator)}
    };

    /// <summary>
    /// Names in this set are added to TopLeftMenu as sub-menus when loaded; every other menu is
    /// parented directly under this chrome's GameObject.
    /// </summary>
    public static HashSet<string> kLeftTopMenus = new HashSet<string>()
    {
        kFirstPayMenu,
        kLoginRewardMenu,
        kGiftPackageOfferMenu,
        kStrongerGuideMenu,
        kLuckyTurnTableMenu,
        kOneArmBanditMenu,
        kGeneralRecruitMenu
    };

     public GUIAnchor cityInfoMenuAnchor;

    /// <summary>
    /// Groups the left-top menus; SetTopLeftIconMenuVisible controls whether it is active and
    /// ToggleTopLeftMenu controls whether it is folded.
    /// </summary>
    public TopLeftMenuLayout TopLeftMenu;
    
    /// <summary>
    /// If the menu is not yet registered, the getter posts ShowMainChromeMenu and reads menu_list_
    /// again, then calls GetComponent on the result. It therefore needs that posting to register
    /// the menu before Post returns. The same pattern is repeated in the getters below and in
    /// GetResourceMenu.
    /// </summary>
    public ConsoleMenu consoleMenu
    {
        get
        {
            var menu = GetMenu(MainChrome.kConsoleMenu);
            if (menu == null)
            {
                App.EventMgr.Post(EventId.ShowMainChromeMenu, kConsoleMenu);
                menu = GetMenu(MainChrome.kConsoleMenu);
            }
            ConsoleMenu console_menu = menu.GetComponent<ConsoleMenu>();
            return console_menu;
        }
    }

    public EventMenuClick eventMenu
    {
        get
        {
            var menu = GetMenu(MainChrome.kEventMenuClick);
            if (menu == null)
            {
                App.EventMgr.Post(EventId.ShowMainChromeMenu, kEventMenuClick);
                menu = GetMenu(MainChrome.kEventMenuClick);
            }
            EventMenuClick event_back_menu = menu.GetComponent<EventMenuClick>();
            return event_back_menu;
        }
    }

    public MapMenu mapMenu
    {
        get
        {
            var menu = GetMenu(MainChrome.kMapMenu);
            if (menu == null)
            {
                App.EventMgr.Post(EventId.ShowMainChromeMenu, kMapMenu);
                menu = GetMenu(MainChrome.kMapMenu);
            }
            MapMenu map_menu = menu.GetComponent<MapMenu>();
            return map_menu;
        }
    }

    public PayMenu payMenu
    {
        get
        {
            var menu = GetMenu(MainChrome.kPayMenu);
            if (menu == null)
            {
                App.EventMgr.Post(EventId.ShowMainChromeMenu, kPayMenu);
                menu = GetMenu(MainChrome.kPayMenu);
            }
            PayMenu pay_menu = menu.GetComponent<PayMenu>();
            return pay_menu;
        }
    }

	public CityInfoMenu cityInfoMenu
    {
        get
        {
            var menu = GetMenu(MainChrome.kCityInfoMenu);
            if (menu == null)
            {
                App.EventMgr.Post(EventId.ShowMainChromeMenu, kCityInfoMenu);
                menu = GetMenu(MainChrome.kCityInfoMenu);
            }
            CityInfoMenu city_info_menu = menu.GetComponent<CityInfoMenu>();
            return city_info_menu;
        }
    }

	public MapGuideMenu mapGuideMenu
    {
        get
        {
            var menu = GetMenu(MainChrome.kMapGuideMenu);
            if (menu == null)
            {
                App.EventMgr.Post(EventId.ShowMainChromeMenu, kMapGuideMenu);
                menu = GetMenu(MainChrome.kMapGuideMenu);
            }
            MapGuideMenu guide_menu = menu.GetComponent<MapGuideMenu>();
            return guide_menu;
        }
    }

    /// <summary>
    /// Unlike the other getters, this one never posts a show request, so reading it while the full
    /// map menu is not loaded returns null and has no side effect.
    /// </summary>
    public FullMapMenu fullMapMenu
    {
        get
        {
            var menu = GetMenu(MainChrome.kFullMapMenu);
            if (menu == null)
            {
                return null;
            }
            FullMapMenu full_map_menu = menu.GetComponent<FullMapMenu>();
            return full_map_menu;
        }
    }



    public float openAfterCloseDelay = 0.2f;
    public float closeBeforeOpenDelay = 0.2f;

    /// <summary>
    /// Name to instantiated menu GameObject; in this class it is filled only inside the
    /// LoadMenuPrefab load callback. The loops in HideExcept, HideExceptHashSet and ResumeFromHide
    /// call methods on each value's ChromeIconsMenu without a null check.
    /// </summary>
    public Dictionary<String, GameObject> menu_list_ = new Dictionary<String, GameObject>();
    /// <summary>
    /// Duration passed to both alpha fades, the 1 to 0 fade in Hide and the 0 to 1 fade in Show.
    /// </summary>
    public float hideShowDuration = 0.3f;

    public bool plotPlayerLevel = true; 

    /// <summary>
    /// Created in InitChrome and destroyed by Clear when this component is destroyed.
    /// </summary>
    public TriggerTipsMenuControl TriggerTipsControl{get;set;}

    /// <summary>
    /// Returns null for any name whose prefab has not finished loading, because the entry is only
    /// written in the load callback.
    /// </summary>
    public GameObject GetMenuGameObject(String name)
    {
        if (menu_list_.ContainsKey(name))
        {
            return menu_list_[name];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns null when the name is unregistered; callers cast the result with "as" to the
    /// concrete menu class, so a menu of another class also yields null there.
    /// </summary>
    public ChromeIconsMenu GetMenu(String name)
    {
        if (menu_list_.ContainsKey(name))
        {
            return menu_list_[name].GetComponent<ChromeIconsMenu>();
        }
        return null;
    }

    /// <summary>
    /// Uses the same request-then-reread pattern as the menu getters, so calling it can cause the
    /// resource menu to be requested.
    /// </summary>
    public ResourceMenu GetResourceMenu()
    {
        var menu = GetMenu(MainChrome.kResourceMenu);
        if (menu == null)
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kResourceMenu);
            menu = GetMenu(MainChrome.kResourceMenu);
        }
        ResourceMenu resource_menu = menu.GetComponent<ResourceMenu>();
        return resource_menu;
    }

	//brief:加载菜单Prefab
	public void LoadMenuPrefab(String prefab_name)
	{
		// Once a prefab has been instantiated, repeated calls with the same name return here. The
		// key is only written in the success callback, so this check does not see a load that is
		// still in progress.
		if (menu_list_.ContainsKey(prefab_name))
		{
			return;
		}
		App.ResMgr.Load<GameObject>(prefab_name,
									(obj) =>
		{
			// The clone is stored before parenting and InitMenu, so GetMenu and GetMenuGameObject
			// already find it while the menu initializes and its mediator is attached.
			menu_list_[prefab_name] = GameObject.Instantiate(obj) as GameObject;
			var com = menu_list_[prefab_name].GetComponent<ChromeIconsMenu>();
            if (kLeftTopMenus.Contains(prefab_name))
            {
                TopLeftMenu.AddSubMenu(com);
            }
            else
            {
                Utils.AddChildAndReset(this.gameObject, com.gameObject);
            }
			// InitMenu runs after the menu is parented and before its mediator is attached.
			com.InitMenu(this);
               
            if (kNameToMenuMediatorType.ContainsKey(prefab_name))
            {
                var type = kNameToMenuMediatorType[prefab_name];
                App.Game.AttachMediator(type, com.gameObject);
            }
            // The chrome's own anchor is marked dirty. If the new menu carries a GUIAnchor, that
            // anchor is also dirtied and applied at once, so the menu is positioned during this
            // callback.
            base.GetComponent<GUIAnchor>().SetDirty();
			{
				GUIAnchor gui_anchor = com.GetComponent<GUIAnchor>();
				if (gui_anchor != null)
				{
					gui_anchor.SetDirty();
					gui_anchor.UpdateToAnchor();
				}
			}
               
              
        },
        (error) =>
        {
            // On failure the error is only logged; menu_list_ gets no entry, so a later call with
            // the same name tries the load again.
            DebugLogger.LogError(error, DebuggerType.Common);
        });
    }

    //brief:初始化MainController, 创建顶层菜单
    public override void InitChrome()
    {
	    //加载 左上角摄像头 按钮
	    App.ResMgr.Load<GameObject>("EventMenuSwitch",(obj) =>
	        {
	            // The switch is kept in eventMenuSwitch, which OpenEventMenu uses to highlight a
	            // channel; the error callback is empty, so a failed load is not reported.
	            eventMenuSwitch = GameObject.Instantiate(obj).GetComponent<EventMenuSwitch>();
	            Utils.AddChildAndReset(this.gameObject, eventMenuSwitch.gameObject);
	        },
	        (error) =>
	        {
	        }
	    );
	    
        //资源条
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kResourceMenu);
        //官员&竞技场
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kJobMenu);
        //控制台
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kConsoleMenu);
        //充值菜单 联盟菜单 军资 邮件 好友 排行 背包 商店 任务 设置
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kPayMenu);
        //地图史诗菜单
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kEventMenuClick);
        //地图菜单
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kMapMenu);
        //玩家信息菜单
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kCityInfoMenu);
        //玩家信息菜单
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kPlayerInfoMenu);
        //登录奖励菜单
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kLoginRewardMenu);
        //每日活动菜单
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kDailyActivityMenu);
        //强化指南是否显示
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kStrongerGuideMenu);
        //联盟帮助菜单
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kAllianceHelpMenu);
        //聊天菜单
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kChatMenu);
            
		// Requested without a condition, like the menus above; whether it appears is left to
		// whatever handles the event.
		App.EventMgr.Post(EventId.ShowMainChromeMenu, kEventEntranceMenu);
          

        //国战菜单
        CheckFortressStatus();

        // The attackers menu is requested only when its mediator reports it should be shown. The
        // camp war menu is handled by CheckFortressStatus just above, which does nothing while the
        // fortress status is Null.
        if(AttackersMenuMediator.ShouldShowAttackersMenu())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kAttackersMenu);
        }
        // Called without force, so it returns early if the event menu is animating or active.
        // Reading eventMenu here goes through its getter, which requests kEventMenuClick if it is
        // not registered yet.
        UpdateBuffMenu();
        

        // The chrome type is assigned before the base initializer runs, so base.InitChrome already
        // sees ChromeType.MainChrome.
        this.type = ChromeType.MainChrome;
        base.InitChrome();
        TriggerTipsControl = new TriggerTipsMenuControl();
        TriggerTipsControl.Init();
        // The top-left group is made visible unless the application proxy reports function 5
        // hidden; SetTopLeftIconMenuVisible still keeps it hidden during FTE.
        App.GUIMgr.MainChrome.SetTopLeftIconMenuVisible(!App.ProxyMgr.ApplicationProxy.IsFunctionHidden(5));
    }

       
    public override IEnumerator BeforeRemove()
    {
        return base.BeforeRemove();
    }


    /// <summary>
    /// Clear sets TriggerTipsControl to null after destroying it, so calling it again does nothing.
    /// </summary>
    void OnDestroy()
    {
        Clear();
    }

    void Clear()
    {
        if (TriggerTipsControl != null)
        {
            TriggerTipsControl.Destroy();
            TriggerTipsControl = null;
        }
    }

    /// <summary>
    /// Entering the map hides the quest menu, shows the map guide and folds the top-left group.
    /// </summary>
    public void EnterMapScene()
    {
        App.EventMgr.Post(EventId.HideMainChromeMenu, kQuestMenu);
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kMapGuideMenu);
        ToggleTopLeftMenu(false);
    }

    /// <summary>
    /// The quest menu comes back only when the march proxy reports no city attackers. The map guide
    /// is hidden on both branches, because the post after the if/else runs either way.
    /// </summary>
    public void ExitMapScene()
    {
        if (!App.ProxyMgr.MarchProxy.HasCityAttackers())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kQuestMenu);
        }
        else
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, kMapGuideMenu);
        }

        App.EventMgr.Post(EventId.HideMainChromeMenu, kMapGuideMenu);
        ToggleTopLeftMenu(true);
    }
    
    public void LayoutTopLeftIconMenus()
    {
        TopLeftMenu.Layout();
    }
    
    /// <summary>
    /// During FTE the group is deactivated whatever value of show is passed.
    /// </summary>
    public void SetTopLeftIconMenuVisible(bool show)
    {
        if (!AppEnv.IsFTE)
        {
            Utils.SetActive(TopLeftMenu.gameObject, show);
        }
        else
        {
            Utils.SetActive(TopLeftMenu.gameObject,false);
        }
    }
    
    /// <summary>
    /// OnClicked is called only when the folded state equals the requested show value. With show =
    /// true and IsFolded = true it is clicked so the group can unfold; with show = true and
    /// IsFolded = false nothing happens.
    /// </summary>
    public void ToggleTopLeftMenu(bool show)
    {
        if (TopLeftMenu.IsFolded == show)
        {
            TopLeftMenu.OnClicked(null);
        }
    }

    //brief:显示cityInfo切换动画
    public void OpenCityInfoView(params object[] args)
    {
        // The open coroutine comes from cityInfoMenu.Open and runs through UIAnimMgr; its conflict
        // handler always answers InterrputAndInsert, and InterruptOpenCo is used if the task is
        // interrupted. The map coordinate menu is hidden right away, not after the animation.
        UIAnimTask anim = new UIAnimTask(UIAnimTask.UIAnimType.OpenCityInfoView);
        anim.animTask = cityInfoMenu.Open(anim, args);

        anim.checkConflictHandler = (para) =>
        {
            return UIAnimTask.UIAnimConflictType.InterrputAndInsert;
        };

        anim.interruptHandler = cityInfoMenu.InterruptOpenCo;
        App.SoundMgr.Play("se_map_bumpup");
        App.UIAnimMgr.StartAnim(anim);

        HideMapCoordMenu();
    }
    
    public void CloseCityInfoView()
    {
        // Closing only starts when the city info menu is open or still opening. It reuses the
        // OpenCityInfoView anim type with the close coroutine, and shows the map coordinate menu
        // immediately.
        if (cityInfoMenu.Opened || cityInfoMenu.Opening)
        {
            UIAnimTask anim = new UIAnimTask(UIAnimTask.UIAnimType.OpenCityInfoView);
            anim.animTask = cityInfoMenu.Close(anim);
            anim.checkConflictHandler = (para) =>
            {
                return UIAnimTask.UIAnimConflictType.InterrputAndInsert;
            };
            anim.interruptHandler = cityInfoMenu.InterruptCloseCo;
            App.UIAnimMgr.StartAnim(anim);
            ShowMapCoordMenu();
        }
    }

    #region   EventMenu

    /// <summary>
    /// Set true when the event menu open or close starts and cleared at the end of the matching
    /// coroutine; while it is true, RefreshAllianceHelpMenu and UpdateBuffMenu return early unless
    /// forced.
    /// </summary>
    public bool isEventMenuAnimating = false;

    /// <summary>
    /// Set true before the open coroutine starts and cleared only after the close coroutine has
    /// detached the view; CheckCapitalWarOpenState returns false while it is set.
    /// </summary>
    public bool is_event_menu_show;

    /// <summary>
    /// True between HideMainChromeMenu_EnterFullMapScene and ShowMainChromeMenu_ExitFullMapScene;
    /// CheckCapitalWarOpenState also returns false while it is set.
    /// </summary>
    public bool is_full_map_menu_show;

    public EventMenuSwitch eventMenuSwitch;


    /// <summary>
    /// args[0] is unboxed as an int and converted to the view id, and the whole args array is
    /// passed on to the attach call. EventMenuOpened is posted, and the animating flag cleared,
    /// only after the attach has been awaited.
    /// </summary>
    IEnumerator OpenEventMenuCoroutine(params object[] args)
    {
        var viewId = (GUIViewId)((int)args[0]);
    
		
		yield return eventMenu.AttachGUIViewAndActive(viewId, true,args);
		
		App.EventMgr.Post(EventId.EventMenuOpened, viewId);
        isEventMenuAnimating = false;
    }
    /// <summary>
    /// Returns at once while the event menu is part-way through activating or deactivating. A rank
    /// list request while that function is locked shows the unlock toaster instead of opening
    /// anything.
    /// </summary>
    public void OpenEventMenu(params object[] args)
    {
        if (eventMenu.ActivingDeactiving)
        {
            return;
        }
        var viewId = (GUIViewId)((int)args[0]);

        if (viewId == GUIViewId.RankListView && !App.ProxyMgr.RankListProxy.IsFuncUnlocked)
        {
            App.ProxyMgr.RankListProxy.ShowUnlockedToaster();
            return;
        }
        
        // An active event menu is not reopened. Only the views in this map switch channel; any
        // other view id returns without effect.
        if (eventMenu.Activated)
        {
            // The view to channel table is rebuilt on every call while the menu is active; the
            // seven listed views are the only ones that switch channel.
            Dictionary<GUIViewId, EventMenuMediator.EventMenuChannel> Catd = new Dictionary<GUIViewId, EventMenuMediator.EventMenuChannel>();
            Catd.Add(GUIViewId.AllianceView, EventMenuMediator.EventMenuChannel.Alliance);
            Catd.Add(GUIViewId.GeneralView, EventMenuMediator.EventMenuChannel.General);
            Catd.Add(GUIViewId.ResearchView, EventMenuMediator.EventMenuChannel.Research);
            Catd.Add(GUIViewId.ItemShopView, EventMenuMediator.EventMenuChannel.Item);
            Catd.Add(GUIViewId.TroopTrainingView, EventMenuMediator.EventMenuChannel.TroopTraining);
            Catd.Add(GUIViewId.CampLeadershipView, EventMenuMediator.EventMenuChannel.CampLeaderShip);
            Catd.Add(GUIViewId.RankListView, EventMenuMediator.EventMenuChannel.RankList);

            // The switch payload is args[1], so at least two arguments are needed here. For the
            // alliance view with four or more arguments, args[3] is used instead: with
            // {AllianceView, a, b, c} the payload is c.
            var param = args[1];
            if (viewId == GUIViewId.AllianceView && args.Length > 3)
            {
                param = args[3];
            }

            // The switch bar is highlighted first, then EventMenuSwitch carries the channel and
            // payload as a Tupple for listeners to act on.
            if (Catd.ContainsKey(viewId))
            {
                eventMenuSwitch.HightItemByChannel(Catd[viewId]);
                App.EventMgr.Post(EventId.EventMenuSwitch,  new Tupple<EventMenuMediator.EventMenuChannel, object>(Catd[viewId],param));
            }
            return;
        }

        // Order matters for the flags: the animating flag and the menu hiding come before the
        // coroutine is queued, and OpenEventMenuCoroutine clears the animating flag when the
        // attach has finished.
        isEventMenuAnimating = true;
        HideMainChromeMenu_OpenEventMenu();
        is_event_menu_show = true;
        App.TaskMgr.Exec(OpenEventMenuCoroutine(args));
    }

    /// <summary>
    /// Quest, city-attacked and plot menus are hidden only when their mediators report they would
    /// be showing, and the attackers menu only when there are attacker marches; everything else
    /// here is hidden unconditionally. HideMainChromeMenu_EnterFullMapScene also reuses this list.
    /// </summary>
    void HideMainChromeMenu_OpenEventMenu()
    {
        App.EventMgr.Post(EventId.HideMainChromeMenu, kPlayerInfoMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kJobMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kConsoleMenu);
        if (QuestMenuMediator.ShowQuestMenu())
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, kQuestMenu);
        }
        if (CityAttackedMenuMediator.ShowCityAttackerMenu())
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, kCityAttackedMenu);
        }
        if (PlotMenuMediator.ShowMenu())
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, kPlotMenu);
        }
        
        App.EventMgr.Post(EventId.HideMainChromeMenu, kMapMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kDailyActivityMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kCampWarMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kAllianceHelpMenu);
		
		App.EventMgr.Post(EventId.HideMainChromeMenu, kEventEntranceMenu);
		App.EventMgr.Post(EventId.HideMainChromeMenu, kTriggerTipsMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kBuffMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kCapitalWarMenu);
        ToggleTopLeftMenu(false);
        if (App.ProxyMgr.MarchProxy.AttackerMarches.Count > 0)
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, kAttackersMenu);
        }
    }

    /// <summary>
    /// Mostly the reverse of HideMainChromeMenu_OpenEventMenu. The trigger tips menu is resumed
    /// directly through Resume rather than by an event, and the city-attacked menu is only shown
    /// when it is already loaded.
    /// </summary>
    void ShowMainChromeMenu_CloseEventMenu()
    {
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kPlayerInfoMenu);
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kJobMenu);
        ChromeIconsMenu triggerMenu = GetMenu(kTriggerTipsMenu);
        if (null != triggerMenu)
        {
            triggerMenu.Resume();
        }

        App.EventMgr.Post(EventId.ShowMainChromeMenu, kConsoleMenu);
        if (QuestMenuMediator.ShowQuestMenu())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kQuestMenu);
        }
        if (PlotMenuMediator.ShowMenu())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kPlotMenu);
        }
        if(GetMenuGameObject(MainChrome.kCityAttackedMenu) != null && CityAttackedMenuMediator.ShowCityAttackerMenu())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kCityAttackedMenu);
        }
        if (AttackersMenuMediator.ShouldShowAttackersMenu())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kAttackersMenu);
        }
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kMapMenu);
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kDailyActivityMenu);
        CheckFortressStatus();
	
		App.EventMgr.Post(EventId.ShowMainChromeMenu, kEventEntranceMenu);
        // When reached from CloseEventMenuCoroutine, is_event_menu_show is still true at this
        // point, and from ShowMainChromeMenu_ExitFullMapScene is_full_map_menu_show is still true.
        // In both cases CheckCapitalWarOpenState returns false.
        if (CheckCapitalWarOpenState())
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kCapitalWarMenu);
        }
        // Both refreshes are forced because the close path has already set isEventMenuAnimating
        // and the event menu is still activated, so unforced calls would return without doing
        // anything.
        RefreshAllianceHelpMenu(true);
        UpdateBuffMenu(true);
        ToggleTopLeftMenu(true);

    }

    /// <summary>
    /// Builds on the event-menu hide list, then also hides chat, pay, resources and map
    /// coordinates, shows the full map menu and moves the map guide into its full-map position; the
    /// flag is set last.
    /// </summary>
    public void HideMainChromeMenu_EnterFullMapScene()
    {
        HideMainChromeMenu_OpenEventMenu();
        App.EventMgr.Post(EventId.HideMainChromeMenu, kChatMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kPayMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kResourceMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kMapCoordMenu);
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kFullMapMenu);
        App.GUIMgr.MainChrome.mapGuideMenu.SetFullMapPosition();
        App.GUIMgr.MainChrome.SetTopLeftIconMenuVisible(false);
        is_full_map_menu_show = true;
    }

    /// <summary>
    /// Restores the event-menu set first, then the extra menus, and clears the flag only at the
    /// end.
    /// </summary>
    public void ShowMainChromeMenu_ExitFullMapScene()
    {
        ShowMainChromeMenu_CloseEventMenu();
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kChatMenu);
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kPayMenu);
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kResourceMenu);
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kMapCoordMenu);
        App.EventMgr.Post(EventId.HideMainChromeMenu, kFullMapMenu);
        App.GUIMgr.MainChrome.mapGuideMenu.SetNormalMapPosition();
        App.GUIMgr.MainChrome.SetTopLeftIconMenuVisible(true);
        is_full_map_menu_show = false;
    }

    /// <summary>
    /// Steps run in this order: the main menus are restored, the caller's callback runs, the event
    /// menu's view is detached and deactivated, and only then are both flags cleared.
    /// </summary>
    public IEnumerator CloseEventMenuCoroutine(Action callback = null)
	{
		ShowMainChromeMenu_CloseEventMenu();

		yield return CloseEventMenuCallBackCoroutine(callback);

		yield return eventMenu.DettachGUIViewAndDeative();

		is_event_menu_show = false;
		isEventMenuAnimating = false;
    }

    /// <summary>
    /// Wraps the optional callback as an iterator so it can be awaited in sequence; a null callback
    /// simply yields nothing.
    /// </summary>
    public IEnumerator CloseEventMenuCallBackCoroutine(Action callback)
	{
        if (callback != null)
        {
            callback();
        }
		yield break;
    }

    /// <summary>
    /// Does nothing unless the event menu is activated. Unlike OpenEventMenu, it does not check
    /// whether activation or deactivation is already in progress.
    /// </summary>
    public void CloseEventMenu(Action callback = null)
    {
        if (!eventMenu.Activated)
        {
            return;
        }
        isEventMenuAnimating = true;
        App.TaskMgr.Exec(CloseEventMenuCoroutine(callback));
    }

    #endregion

    /// <summary>
    /// Shows the map coordinate menu by activating its GameObject directly, without posting an
    /// event; nothing happens if it is not loaded.
    /// </summary>
    public void ShowMapCoordMenu()
    {
        GameObject menu = GetMenuGameObject(kMapCoordMenu);
        if (menu == null)
        {
            return;
        }

        Utils.SetActive(menu, true);
    }

    public void HideMapCoordMenu()
    {
        GameObject menu = GetMenuGameObject(kMapCoordMenu);
        if (menu == null)
        {
            return;
        }

        Utils.SetActive(menu, false);
    }
    public void OpenChatFullMenu()
    {
        
    }
    public void CloseChatFullMenu()
    {
        
    }

	/// <summary>
	/// Only loaded menus with a ChromeIconsMenu are hidden. The top-left group is hidden and
	/// MainChromeOnHide is posted even when the list is empty or matches nothing.
	/// </summary>
	public void HideInclude(List<String> menu_names)
	{
		for (int i = 0; i<menu_names.Count; ++i)
		{
			GameObject obj = GetMenuGameObject(menu_names[i]);
			if (obj == null)
			{
				continue;
			}
			ChromeIconsMenu chromeIcon = obj.GetComponent<ChromeIconsMenu>();
			if (chromeIcon != null)
			{
				chromeIcon.HideTemporally();
			}

		}
        App.GUIMgr.MainChrome.SetTopLeftIconMenuVisible(false);
        App.EventMgr.Post(EventId.MainChromeOnHide);
	}

    /// <summary>
    /// Dictionary keys are never null, so the default null argument hides every loaded menu;
    /// passing a name keeps only that menu visible.
    /// </summary>
    public void HideExcept(String menu_name = null)
    {
        foreach (KeyValuePair<String, GameObject> item in menu_list_)
        {
            if (item.Key != menu_name)
            {
                ChromeIconsMenu chromeIcon = item.Value.GetComponent<ChromeIconsMenu>();
                chromeIcon.HideTemporally();
            }
        }
        App.GUIMgr.MainChrome.SetTopLeftIconMenuVisible(false);
        App.EventMgr.Post(EventId.MainChromeOnHide);
    }

	/// <summary>
	/// Every loaded menu whose name is not in the set is hidden temporarily; the top-left group is
	/// hidden as well.
	/// </summary>
	public void HideExceptHashSet(HashSet<String> menu_names)
	{
		foreach (KeyValuePair<String, GameObject> item in menu_list_)
		{
			if (!menu_names.Contains(item.Key))
			{
				ChromeIconsMenu chromeIcon = item.Value.GetComponent<ChromeIconsMenu>();
				chromeIcon.HideTemporally();
			}
		}
        App.GUIMgr.MainChrome.SetTopLeftIconMenuVisible(false);
        App.EventMgr.Post(EventId.MainChromeOnHide);
	}

    /// <summary>
    /// Resumes every loaded menu, then restores the top-left group using the same function 5 check
    /// as InitChrome and posts MainChromeOnUnhide.
    /// </summary>
    public void ResumeFromHide()
    {
        foreach (var item in menu_list_)
        {
            ChromeIconsMenu chromeIcon = item.Value.GetComponent<ChromeIconsMenu>();
            chromeIcon.ResumeFromHide();
        }
        
        App.GUIMgr.MainChrome.SetTopLeftIconMenuVisible(!App.ProxyMgr.ApplicationProxy.IsFunctionHidden(5));
        App.EventMgr.Post(EventId.MainChromeOnUnhide);
    }

	/// <summary>
	/// Resumes only the named menu; unlike the overload above, it leaves the top-left group alone
	/// and posts no event.
	/// </summary>
	public void ResumeFromHide(String menu_name)
	{
		GameObject obj = GetMenuGameObject(menu_name);
		if (obj == null)
		{
			return;
		}
		ChromeIconsMenu ci = obj.GetComponent<ChromeIconsMenu>();
		if (ci != null)
		{
			ci.ResumeFromHide();
		}
	}

    /// <summary>
    /// The whole chrome fades out over hideShowDuration, is deactivated only after the fade has
    /// finished, and then posts MainChromeOnHide.
    /// </summary>
    public IEnumerator Hide()
    {
        var pnl = this.GetComponent<UIPanel>();
        var hideTask = new MultiTask();
        hideTask.AddSubTask(new UIPanelAlphaAnimation(pnl, 1.0f, 0.0f, hideShowDuration).DoAnimation());
        yield return hideTask.Exec();
        gameObject.SetActive(false);
        App.EventMgr.Post(EventId.MainChromeOnHide);
    }
    
    /// <summary>
    /// The object is activated before the fade so the fade-in can be seen, and the top-left menus
    /// are laid out only after it completes.
    /// </summary>
    public IEnumerator Show()
    {
		gameObject.SetActive(true);
        var pnl = this.GetComponent<UIPanel>();
        var showTask = new MultiTask();
        showTask.AddSubTask(new UIPanelAlphaAnimation(pnl, 0.0f, 1.0f, hideShowDuration).DoAnimation());
        yield return showTask.Exec();
        LayoutTopLeftIconMenus();
        App.EventMgr.Post(EventId.MainChromeOnUnhide);
    }
    
    /// <summary>
    /// Switches the chrome's active state immediately, with no fade and no hide or unhide event.
    /// </summary>
    public void SetState(bool isShow)
    {
        Utils.SetActive(gameObject, isShow);
    }
    
    /// <summary>
    /// Each resource sprite's world center is projected through the current GUI camera; the Vector3
    /// result is assigned to a Vector2, which drops z. All three outputs are zero when no resource
    /// menu can be obtained.
    /// </summary>
    public void GetResScreenPosition(out Vector2 silver, out Vector2 food, out Vector2 wood)
    {
        ResourceMenu resourceMenu = GetResourceMenu();

        if (resourceMenu == null)
        {
            silver = Vector2.zero;
            food = Vector2.zero;
            wood = Vector2.zero;
            return;
        }
        
        var cam = App.GUIMgr.currentCamera.cachedCamera;

        silver = cam.WorldToScreenPoint(resourceMenu.resourceSilver.sprSource.worldCenter);
        food = cam.WorldToScreenPoint(resourceMenu.resourceFood.sprSource.worldCenter);
        wood = cam.WorldToScreenPoint(resourceMenu.resourceWood.sprSource.worldCenter);
    }

    /// <summary>
    /// The same value is written to the panel's sortingOrder and depth, so the menu must carry a
    /// UIPanel on its root.
    /// </summary>
    public void ChangeMenuLayer(GameObject menu,int layer)
    {
        UIPanel root_panle = menu.GetComponent<UIPanel>();
        root_panle.sortingOrder = layer;
        root_panle.depth = layer;
    }


    /// <summary>
    /// 罗盘相关
    /// </summary>
    public HomeCompass homeCompass;
    
    /// <summary>
    /// The first call loads and instantiates the compass, sets its panel alpha to 0 before
    /// parenting, then runs Init and Show; later calls only reactivate and show the existing
    /// instance.
    /// </summary>
    public void ShowHomeCompass()
    {
        if (homeCompass == null)
        {
            App.ResMgr.Load<GameObject>("HomeCompass", (obj) =>
            {
                homeCompass = GameObject.Instantiate(obj).GetComponent<HomeCompass>();
                homeCompass.panel.alpha = 0;
                Utils.AddChildAndReset(this.gameObject, homeCompass.gameObject);
                homeCompass.Init();
                homeCompass.gameObject.SetActive(true);
                homeCompass.Show();
            },(error)=>
            {
                DebugLogger.LogError(error, DebuggerType.Common);
            });
        }
        else
        {
            homeCompass.gameObject.SetActive(true);
            homeCompass.Show();
        }
    }

    /// <summary>
    /// Expects ShowHomeCompass to have created the compass already; there is no null check here.
    /// </summary>
    public void RefreshHomeCompass()
    {
        homeCompass.Refresh();
    }
    
    /// <summary>
    /// Hide is called before the compass GameObject is deactivated; nothing happens if the compass
    /// was never created.
    /// </summary>
    public void HideHomeCompass()
    {
        if(homeCompass != null)
        {
            homeCompass.Hide();
            homeCompass.gameObject.SetActive(false);
        }
    }

    //刷新联盟帮助菜单
    public void RefreshAllianceHelpMenu(bool force = false)
    {
        // Unforced calls are skipped while the event menu is animating or active, and reading
        // eventMenu can itself request that menu.
        if (!force)
        {
            if (this.isEventMenuAnimating || this.eventMenu.Activated)
            {
                return;
            }
        }
        int helpCount = App.ProxyMgr.AllianceProxy.GetAllianceHelpCount();
        GameObject menu = GetMenuGameObject(kAllianceHelpMenu);
        // For example, a help count of 3 with the menu loaded calls SetData(3) and then posts a
        // show request. With a count of 0 and the menu never loaded, nothing is posted. The show
        // request is posted even when the menu is not loaded yet.
        if (helpCount > 0)
        {
            if (menu != null)
            {
                var m = GetMenu(kAllianceHelpMenu) as AllianceHelpMenu;
                if (m != null)
                {
                    m.SetData(helpCount);
                }
            }
            
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kAllianceHelpMenu);
        }
        else
        {
            if (menu != null)
            {
                App.EventMgr.Post(EventId.HideMainChromeMenu, kAllianceHelpMenu);
            }
        }
    }

    #region MicrophoneMenu
    /// <summary>
    /// 开始说话
    /// </summary>
    public void StartRecordVoice()
    {
        // The microphone menu is requested before the two recording events are posted.
        ShowMicrophoneMenu();
        App.EventMgr.Post(EventId.StartRecording);
        App.EventMgr.Post(EventId.StartRecordVoiceData);
    }

    public void ShowMicrophoneMenu()
    {
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kMicrophoneMenu);
    }

    /// <summary>
    /// 结束说话
    /// </summary>
    public void EndRecordVoice()
    {
        // Only hides the microphone menu; it posts no other event.
        App.EventMgr.Post(EventId.HideMainChromeMenu, kMicrophoneMenu);
    }

    #endregion

    #region ProtectMenu
    public void ShowProtectMenu()
    {
        App.EventMgr.Post(EventId.ShowMainChromeMenu, kProtectMenu);
    }

    public void HideProtectMenu()
    {
        App.EventMgr.Post(EventId.HideMainChromeMenu, kProtectMenu);
    }

    //检查国战状态
    public void CheckFortressStatus()
    {
        // Nothing happens while the status is Null. A loaded camp war menu with a mediator gets
        // the new state and is resumed; a loaded menu without a mediator is left as it is, and a
        // menu that is not loaded is requested.
        BorderFortressProxy.OpenState status = App.ProxyMgr.BorderFortressProxy.CheckFortressStatus();
        if (status == BorderFortressProxy.OpenState.Null)
            return;

        var m = GetMenu(kCampWarMenu) as CampWarMenu;
        if (m != null)
        {
            var mediator = m.GetComponent<CampWarMenuMediator>();
            if (mediator != null)
            {
                mediator.RefreshMenuState((BorderFortressProxy.OpenState)status);
                m.Resume();
            }
        }
        else
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kCampWarMenu);
        }
    }
    #endregion

    /// <summary>
    /// A loaded menu with a mediator is resumed before its data is updated. When the menu is not
    /// loaded it is requested without consulting ShouldShowAttackersMenu.
    /// </summary>
    public void UpdateAttackersMenu()
    {
        var menu = GetMenu(kAttackersMenu);
        if(menu != null)
        {
            var mediator = menu.GetComponent<AttackersMenuMediator>();
            if(mediator!=null)
            {
                menu.Resume();
                mediator.UpdateMenu();
            }
        }
        else
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kAttackersMenu);
        }
    }

    #region  点击地图上不同面板时，弹出的侧边信息菜单
    /// <summary>
    /// Explicit values: Attackers is 0 and TriggerTips is 1.
    /// </summary>
    public enum MenuId
    {
        Attackers = 0,
        TriggerTips,
    }

    /// <summary>
    /// Outside the city, outer city and map scenes the result is null. City attackers take priority
    /// everywhere, and the map scene otherwise yields null. In the city scenes the plot menu comes
    /// next, then the quest menu, which during FTE is only chosen before the BattleTab save point.
    /// </summary>
    public Type GetSideMenuType()
    {
        if (App.SceneMgr.IsInCityScene || App.SceneMgr.IsInOuterCityScene || App.SceneMgr.IsInMapScene)
        {
            if (App.ProxyMgr.MarchProxy.HasCityAttackers())
            {
                return typeof(CityAttackedMenu);
            }

            if (!App.SceneMgr.IsInMapScene)
            {
                // The next chapter after the completed one: with completedChapter 2, step is 3.
                int step = (int)App.ProxyMgr.PlayerProxy.player.completedChapter+1;

                // For example, with step 3 outside FTE, if the story table has entry 3 and the
                // player's level is at least its need_play_level, the plot menu is chosen;
                // otherwise the code falls through to the quest check.
                if (!AppEnv.IsFTE && GDSKit.story.HasInstance(step))
                {
                 if(CheckPlayerLevelForPlot(step))
                    return typeof(PlotMenu);
                }

                FTEStepSavePoint fduisp = FTEModule.GetFteStepSavePoint();
                if ((AppEnv.IsFTE && ((int)fduisp < (int)FTEStepSavePoint.BattleTab)) ||
                    !AppEnv.IsFTE)
                {
                    return typeof(QuestMenu);
                }
            }

        }

        return null;
    }
    /// <summary>
    /// Called only after HasInstance has confirmed the id exists, so GetInstance is expected to
    /// find it.
    /// </summary>
    private bool CheckPlayerLevelForPlot(int id)
    {
       
            return (int) App.ProxyMgr.PlayerProxy.player.level >= GDSKit.story.GetInstance(id).need_play_level;
    }

	#endregion

    /// <summary>
    /// Returns false while the event menu or full map is shown, when there is no activity info, or
    /// when openAt is -1.
    /// </summary>
    public bool CheckCapitalWarOpenState()
    {
        RpCapitalWarEventInfo activityInfo = App.ProxyMgr.CapitalWarProxy.ActivityInfo;
        if (is_event_menu_show || activityInfo == null || activityInfo.openAt == -1 || is_full_map_menu_show)
            return false;

        // The window opens 86400 (24*60*60) units before openAt, which is one day if both times
        // are in seconds. For example, openAt 200000 gives 113600, so a server time of 120000
        // returns true.
        long openAt = activityInfo.openAt - 24 * 60 * 60;
        return openAt <= (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
    }

    /// <summary>
    /// Unforced calls are skipped while the event menu is animating or active. A non-empty visible
    /// buff list resumes and updates a loaded menu and always posts a show request; an empty list
    /// hides the menu only if it is loaded.
    /// </summary>
    public void UpdateBuffMenu(bool force = false)
    {
        if (!force)
        {
            if (this.isEventMenuAnimating || this.eventMenu.Activated)
            {
                return;
            }
        }
        var menu = GetMenu(kBuffMenu);
        List<GDSKit.buff_classify> lst = App.ProxyMgr.BuffDataProxy.GetVisibleBuffList();
        if (lst.Count > 0)
        {
            if (menu != null)
            {
                var m = menu.GetComponent<BuffMenuMediator>();
                if (m != null)
                {
                    menu.Resume();
                    m.UpdateMenu(lst);
                }
            }
            App.EventMgr.Post(EventId.ShowMainChromeMenu, kBuffMenu);
        }
        else
        {
            if (menu != null)
            {
                App.EventMgr.Post(EventId.HideMainChromeMenu, kBuffMenu);
            }
        }

    }
}
