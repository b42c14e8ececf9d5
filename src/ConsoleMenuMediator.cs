/*
 * Drives the console menu's two strips: a chat strip with mail and report tabs and a preview of
 * the newest item, and a four-slot march team strip. OnOpen builds both strips first, then
 * subscribes to game events and hands the view its callbacks. Proxy data flows in through those
 * events and is pushed into the menu items. Several pieces of state are shared across handlers:
 * the tracked marches and their slot items for job progress, the two tip slot indices, the submenu
 * click debounce flag, and the active raise request, which changes cancelling, sorting order and
 * what happens on return from dialogs.
 */
using System.Collections.Generic;
using proto_structs;
using System.Collections;
using System;
using UnityEngine;

public class ConsoleMenuMediator : Mediator<ConsoleMenu>
{
    /// <summary>
    /// Chat tab items in the order they were set up in InitChatNavMenu. UpdateChatMenuStateCo walks
    /// this list to recolour the selected tab.
    /// </summary>
    private List<ConsoleNavigationChatMenuItem> _chatMenuItems = new List<ConsoleNavigationChatMenuItem>();
    private ConsoleNavigationChatMenuItem mailMenu;
    private ConsoleNavigationChatMenuItem reportMenu;

    /// <summary>
    /// When false, scene clicks and NGUI clicks elsewhere leave the team submenus open. It is set
    /// from a boxed bool on EnableClickCloseAction.
    /// </summary>
    bool mClickCloseAction = true;
    /// <summary>
    /// Returned by CheckSelectable, which every team slot uses as its selectable checker. It is set
    /// from a boxed bool on ConsoleTeamSelectable.
    /// </summary>
    bool mTeamSelectable = true;

    /// <summary>
    /// Marches that have a team and a job, keyed by march id. Every key in _items is also a key
    /// here, because entries are added to both together and removed from both together.
    /// UpdateMarchTeamProgress relies on this when it indexes this dictionary by item keys.
    /// </summary>
    Dictionary<string, MarchVO> _marches = new Dictionary<string, MarchVO>();
    /// <summary>
    /// Team slot items that show job progress, keyed by the same march id as _marches.
    /// </summary>
    Dictionary<string, ConsoleNavigationTeamMenuItem> _items = new Dictionary<string, ConsoleNavigationTeamMenuItem>();

    /// <summary>
    /// First slot, from 0 to 3, whose team could take a free general, or -1 if there is none. This
    /// tip wins over the troop change tip, which only shows while this is -1.
    /// </summary>
    int lackOfGeneralIndex = -1;
    /// <summary>
    /// First slot whose team could upgrade its troop level, or -1 if there is none.
    /// </summary>
    int chgTroopGeneralIndex = -1;

    /// <summary>
    /// Sorting order of the team panel as captured at init. OnLowerMarchTeamNavMenuRequestReceived
    /// restores it after a raise.
    /// </summary>
    private int _sortingOrderBeforeRaised;

    public enum ChatMenuState
    {
        Global,
        Chat,
        Mail,
        Report
    }

    public ConsoleMenuMediator()
    {

    }

    /// <summary>
    /// Both strips must be built before the listeners are added, because the mail handlers call
    /// SetData on mailMenu and reportMenu. The closing MyMarchUpdated(null) seeds job tracking and
    /// the slot data from marches the proxy already holds.
    /// </summary>
    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        InitNavMenu();

        AddListener(EventId.MarchTeamsReceived, this.OnMarchTeamReceived);
        AddListener(EventId.MarchTeamStatUpdated, this.OnMarchTeamStatUpdated);
        AddListener(EventId.RaiseMarchTeamNavMenu, this.OnRaiseMarchTeamNavMenuRequestReceived);
        AddListener(EventId.LowerMarchTeamNavMenu, this.OnLowerMarchTeamNavMenuRequestReceived);
        AddListener(EventId.ConsoleTeamSelectable, this.OnConsoleTeamSelectable);
        AddListener(EventId.BuildingListReceived, this.OnBuildingListReceived);
        AddListener(EventId.EnableClickCloseAction, this.EnabelClickCloseAction);
        AddListener(EventId.CloseAllSubMenus, this.CloseAllSubMenus);
        AddListener(EventId.SceneDragBegin, this.CloseAllSubMenus);
        AddListener(EventId.MyMarchUpdated, this.MyMarchUpdated);
        AddListener(EventId.SceneClick, this.OnSceneClick);
        AddListener(EventId.MailsReceived, this.OnMailsReceived);
        AddListener(EventId.MailDeleted, this.OnMailsReceived);
        AddListener(EventId.MailReaded, this.OnMailsReceived);
        AddListener(EventId.NGUIEvent, this.OnNguiInput);
        AddListener(EventId.PopupReportMenu, this.PopupReportMenu);
        AddListener(EventId.UnpopupReportMenu, this.UnpopupReportMenu);
        AddListener(EventId.HeartBeat, this.OnHeartBeat);

        AddListener(EventId.GeneralsReceived, this.OnUpdateMessageDot);
        AddListener(EventId.UnitListReceived, this.OnUpdateMessageDot);

        AddListener(EventId.AllianceTrerritoryListUpdate, this.RefreshTeamMNavMeneuForTerritory);
        AddListener(EventId.PlayerArtilleryInfoReceived, this.OnPlayerArtilleryInfoReceived);

        // Lets the first-time flow attach its trigger to the team menu on request.
        AddListener(EventId.FTEAddTriggerMarchTeamMenu, (menuParam) =>
        {
            View.marchTeamMenu.AddMenu0FTETrigger();
        });

        // These view hooks send tab selection, state switches and submenu closing back into this
        // mediator.
        View.getSubViewIdHdl = this.GetSubViewId;
        View.switchStateHandler = this.StateSwitched;

        View.closeAllSubmenusHdl = CloseAllMarchTeamSubMenusImmediately;

        MyMarchUpdated(null);
    }

    public void InitNavMenu()
    {
        InitChatNavMenu();
        InitMarchTeamNavMenu();
    }

    /// <summary>
    /// Whenever the view switches into the Chat state, the Mail tab gets selected, whatever tab was
    /// selected before.
    /// </summary>
    public void StateSwitched(ConsoleMenu.ConsoleMenuState consoleMenuState)
    {
        switch (consoleMenuState)
        {
            case ConsoleMenu.ConsoleMenuState.Chat:
                UpdateChatMenuState(ChatMenuState.Mail);
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// Each heartbeat refreshes the countdown on every slot that is running a job.
    /// </summary>
    public void OnHeartBeat(object param)
    {
        UpdateMarchTeamProgress();
    }

    /// <summary>
    /// Rebuilds the team strip only if at least one team's march is an alliance territory march.
    /// Teams without a march are left out of the filter.
    /// </summary>
    void RefreshTeamMNavMeneuForTerritory(object param)
    {
        List<MarchTeam> marchteams = App.ProxyMgr.MarchTeamProxy.GetAllMarchTeam();
        List<MarchTeam> res = marchteams.FindAll(m =>
        {
            string marchTeamId = m.marchTeamId;
            MarchVO marchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(marchTeamId);
            bool needChange = false;
            if (marchVO != null)
            {
                if (marchVO.MarchInfo.marchType == MarchType.ALLIANCE_TERRITORY_MARCH)
                {
                    needChange = true;
                }
            }
            return needChange;
        });
        if (res != null && res.Count > 0)
        {
            UpdateMarchteamNavMenu();
        }
    }

    /// <summary>
    /// Closes the event menu first, then opens the Chat state. The Report tab is selected inside
    /// the callback, and its popup flag expands the view if it is still folded.
    /// </summary>
    public void PopupReportMenu(object param)
    {
        App.GUIMgr.MainChrome.CloseEventMenu();

        View.OpenState(ConsoleMenu.ConsoleMenuState.Chat, () =>
        {
            UpdateChatMenuState(ChatMenuState.Report, true);
        });
    }

    /// <summary>
    /// Closing here goes through the view's mask click path, and only while the console menu is
    /// unfolded.
    /// </summary>
    public void UnpopupReportMenu(object param)
    {
        App.GUIMgr.MainChrome.CloseEventMenu();

        if (!App.GUIMgr.MainChrome.consoleMenu.Folded)
        {
            View.OnMaskClick();
        }
    }

    /// <summary>
    /// Selected chat tab. GetSubViewId and RefreshPreview read it to choose what gets shown.
    /// </summary>
    public ChatMenuState curMenuState;

    void UpdateChatMenuState(ChatMenuState chatMenuState, bool popup = false)
    {
        // Runs as a coroutine under the task manager, so the state change takes effect on its
        // first step rather than before this call returns.
        App.TaskMgr.Exec(UpdateChatMenuStateCo(chatMenuState, popup));
    }

    IEnumerator UpdateChatMenuStateCo(ChatMenuState chatMenuState, bool popup)
    {
        // While the view is animating in or out, the request is dropped completely. Neither
        // curMenuState nor the tab colours change.
        if (View.ActivingDeactiving) yield break;
        curMenuState = chatMenuState;

        foreach (var chatMenuItem in _chatMenuItems)
        {
            chatMenuItem.ChangeColor(chatMenuItem.menuState == chatMenuState);
        }

        // A folded view has no sub view attached, so only the preview is refreshed. A popup
        // request then expands the view.
        if (View.Folded)
        {
            RefreshPreview();
            if (popup)
                View.OnExpandClick();

            yield break;
        }

        var viewId = GetSubViewId();

        // Every old sub view is removed before the view for the new tab is attached. A state with
        // no view id stops before anything is removed.
        if (GUIViewId.None == viewId) yield break;
        App.GUIMgr.RmvAllSubviews(View, false);
        App.TaskMgr.Exec(View.AttachGUIView(viewId));

    }

    void InitChatNavMenu()
    {
        // Clearing the list first keeps a repeated init from adding the same two items twice.
        _chatMenuItems.Clear();

        View.foldHandler = RefreshPreview;
        // Two items get built. Layout receives one width, 265, and items[0] becomes Mail while
        // items[1] becomes Report.
        View.chatMenu.menuCount = 2;

        List<int> widthArray = new List<int>() { 265 };

        View.chatMenu.Layout(widthArray);

        var chatMenuItems = View.chatMenu.items;

        mailMenu = chatMenuItems[0].GetComponent<ConsoleNavigationChatMenuItem>();
        mailMenu.sprMenu.spriteName = "console_mail";
        mailMenu.menuState = ChatMenuState.Mail;
        mailMenu.lblName.text = DI18n.T("button.mails");
        _chatMenuItems.Add(mailMenu);

        reportMenu = chatMenuItems[1].GetComponent<ConsoleNavigationChatMenuItem>();
        reportMenu.sprMenu.spriteName = "console_report";
        reportMenu.menuState = ChatMenuState.Report;
        reportMenu.lblName.text = DI18n.T("button.reports");
        _chatMenuItems.Add(reportMenu);

        foreach (var chatMenu in _chatMenuItems)
        {
            // A tab click always passes popup as true, so clicking a tab while folded expands the
            // console.
            chatMenu.onClickHandler = (ChatMenuState menuState) =>
            {
                UpdateChatMenuState(menuState, true);
            };
        }

        // Unread counts are set before the first tab is selected. Report is the default tab.
        UpdateChatNavMenu();
        UpdateChatMenuState(ChatMenuState.Report);

        View.chatMenu.Init();

        // Clicking the default preview expands the console.
        View.chatMenu.hdlOnDefaultPreviewClicked = () =>
        {
            View.OnExpandClick();
        };
    }

    /// <summary>
    /// Cached preview rows. Each is created once from its template and afterwards updated through
    /// SetData.
    /// </summary>
    private MailItem _mailItem;
    private ReportItem _reportItem;

    /// <summary>
    /// Shows the newest mail or report in the folded preview, depending on the selected tab. When
    /// is_mail_receive_from_server is true, the row is built from the proxy's most recent summary.
    /// Otherwise it is the first entry on page 1 of that category. If there is nothing to show, the
    /// preview is detached.
    /// </summary>
    void RefreshPreview(bool is_mail_receive_from_server = false)
    {
        switch (curMenuState)
        {
            case ChatMenuState.Mail:
                {
                    // A report row may still be attached from the Report tab, so it is detached
                    // before the mail row is shown.
                    if (_reportItem != null) View.chatMenu.DettachPreview();

                    MailVo mail_vo = null;

                    if (is_mail_receive_from_server)
                    {
                        mail_vo = App.ProxyMgr.MailProxy.GenerateDataFromServerData(App.ProxyMgr.MailProxy.GetMailSummary(App.ProxyMgr.MailProxy.most_recent_mail_));
                    }
                    else
                    {
                        MailList mails = App.ProxyMgr.MailProxy.SelectTotalMessageByTypeAndPage(MailCategory.MAIL_CATEGORY_MAILS, 1);
                        if (mails.GetCount() > 0) mail_vo = mails.GetMailVoByIndex(0);
                    }
                    
                    if (mail_vo != null)
                    {
                        // The template only loads while no row is cached. Load reports back
                        // through callbacks, so _mailItem stays null until the success callback
                        // has run.
                        if (_mailItem == null)
                        {
                            App.ResMgr.Load<GameObject>("MailItemTemplate",
                                obj =>
                                {
                                    var newMailItemObj = GameObject.Instantiate(obj) as GameObject;
                                    _mailItem = newMailItemObj.GetComponent<MailItem>();
                                    _mailItem.SetData(mail_vo);
                                    // The preview row hides its selection toggle, and clicking it
                                    // expands the full mailbox instead.
                                    _mailItem.tglSelect.gameObject.SetActive(false);

                                    UIEventListener.Get(newMailItemObj).onClick += (GameObject go) =>
                                    {
                                        View.OnExpandClick();
                                    };

                                    View.chatMenu.AttachToPreview(newMailItemObj);
                                },
                                (err) =>
                                {
                                    Debug.LogError("###Load MailItemTemplate failed: " + err);
                                }
                            );
                        }
                        else
                        {
                            _mailItem.SetData(mail_vo);
                        }
                    }
                    else
                    {
                        View.chatMenu.DettachPreview();
                    }
                }
                break;
            case ChatMenuState.Report:
                {
                    // This mirrors the mail branch, with the roles of the two cached rows swapped.
                    if (_mailItem != null) View.chatMenu.DettachPreview();

                    MailVo report_vo = null;
                    if (is_mail_receive_from_server)
                    {
                        report_vo = App.ProxyMgr.MailProxy.GenerateDataFromServerData(App.ProxyMgr.MailProxy.GetMailSummary(App.ProxyMgr.MailProxy.most_recent_report_));
                    }
                    else
                    {
                        MailList reports = App.ProxyMgr.MailProxy.SelectTotalMessageByTypeAndPage(MailCategory.MAIL_CATEGORY_REPORTS, 1);
                        if (reports.GetCount() > 0) report_vo = reports.GetMailVoByIndex(0);
                    }
                    if (report_vo != null)
                    {
                        if (_reportItem == null)
                        {
                            App.ResMgr.Load<GameObject>("ReportItemTemplate",
                                obj =>
                                {
                                    var newMailItemObj = GameObject.Instantiate(obj) as GameObject;
                                    _reportItem = newMailItemObj.GetComponent<ReportItem>();
                                    _reportItem.SetData(report_vo);
                                    _reportItem.tglSelect.gameObject.SetActive(false);

                                    UIEventListener.Get(newMailItemObj).onClick += (GameObject go) =>
                                    {
                                        View.OnExpandClick();
                                    };

                                    View.chatMenu.AttachToPreview(newMailItemObj);
                                },
                                (err) =>
                                {
                                    Debug.LogError("###Load ReportItemTemplate failed: " + err);
                                }
                            );
                        }
                        else
                        {
                            _reportItem.SetData(report_vo);
                        }
                    }
                    else
                    {
                        View.chatMenu.DettachPreview();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Runs on mail receive, delete and read events. It refreshes the badges first, then rebuilds
    /// the preview from the proxy's most recent items.
    /// </summary>
    void OnMailsReceived(object param)
    {
        UpdateChatNavMenu();

        RefreshPreview(true);

    }

    /// <summary>
    /// The mail and report tabs each show their own unread count, and a count above zero switches
    /// the flag on. The sum goes to whichever side button, index 0 for left or 2 for right, is
    /// currently in the Chat state. For example, 3 unread mails plus 2 unread reports give 5.
    /// </summary>
    void UpdateChatNavMenu()
    {
        int mailCnt = App.ProxyMgr.MailProxy.unread_mail_count_;

        mailMenu.SetData(mailCnt, mailCnt > 0);

        int reportCnt = App.ProxyMgr.MailProxy.unread_report_count_;
        reportMenu.SetData(reportCnt, reportCnt > 0);

        int totalCnt = mailCnt + reportCnt;

        if (ConsoleMenu.ConsoleMenuState.Chat == View.CurrentMenuState(0))
        {
            View.leftButton.SetData(totalCnt);
        }
        else if (ConsoleMenu.ConsoleMenuState.Chat == View.CurrentMenuState(2))
        {
            View.rightButton.SetData(totalCnt);
        }
    }

    IEnumerator OpenContentViewCo(GUIViewId vieId)
    {
        yield return View.AttachGUIViewAndActive(GUIViewId.MailboxView, true, Vector3.zero, null);
    }

    /// <summary>
    /// Maps the selected tab to its full view. Any other state returns None, and
    /// UpdateChatMenuStateCo then stops without changing views.
    /// </summary>
    public GUIViewId GetSubViewId()
    {
        switch (curMenuState)
        {
            case ChatMenuState.Mail:
                return GUIViewId.MailboxView;
            case ChatMenuState.Report:
                return GUIViewId.ReportboxView;
            default:
                return GUIViewId.None;
        }
    }

    /// <summary>
    /// The param must be a boxed bool, because the unboxing cast throws on anything else.
    /// </summary>
    void EnabelClickCloseAction(object param)
    {
        mClickCloseAction = (bool)param;
    }

    void CloseAllSubMenus(object param)
    {
        CloseAllMarchTeamSubMenusImmediately();
    }

    void OnSceneClick(object param)
    {
        // The param arrives as a boxed int and is converted to the enum. Clicks on PvP and PvE
        // tiles never close the submenus.
        SceneClickType scenseClickType = (SceneClickType)(int)param;

        if (scenseClickType == SceneClickType.PvpAndPveTile)
        {
            return;
        }
        if (!mClickCloseAction)
        {
            return;
        }
        CloseAllMarchTeamSubMenusImmediately();
    }

    /// <summary>
    /// A click on any NGUI object that has no ConsoleNavigationMenu among its parents closes the
    /// team submenus. Clicks inside the menu leave them open. This is skipped while a first-time
    /// trigger runs or while click closing is disabled.
    /// </summary>
    void OnNguiInput(object param)
    {
        if (!mClickCloseAction || AppEnv.IsTriggerFTE)
        {
            return;
        }
        GUIMgr.NGUIEvent nguiInput = param as GUIMgr.NGUIEvent;
        if (nguiInput.funcName == "OnClick")
        {
            ConsoleNavigationMenu inConsoleNavigationMenu = nguiInput.go.GetComponentInParent<ConsoleNavigationMenu>();
            if (inConsoleNavigationMenu == null)
            {
                CloseAllMarchTeamSubMenusImmediately();
            }
        }
    }

    #region March Team

    void CloseAllMarchTeamSubMenusImmediately()
    {
        App.TaskMgr.Exec(CloseAllMarchTeamSubMenusImmediatelyCo());
    }

    /// <summary>
    /// Goes through the slots in order and waits frame by frame while a slot is still popping, then
    /// hides it at once if it is popped. Afterwards it shows the lack-of-general tip again, or if
    /// that is not active, the troop change tip.
    /// </summary>
    IEnumerator CloseAllMarchTeamSubMenusImmediatelyCo()
    {
        foreach (var generalMenuGo in View.marchTeamMenu.items)
        {
            var generalMenu = generalMenuGo.GetComponent<ConsoleNavigationTeamMenuItem>();
            while (generalMenu.Popping) {
                yield return null;
            }
            if (generalMenu.Popuped)
            {
                generalMenu.HideSubMenusImmediately(true);
            }
        }

        if (lackOfGeneralIndex != -1)
        {
            View.marchTeamMenu.ShowPrompTip(true);
        }
        else if (chgTroopGeneralIndex != -1)
        {
            View.marchTeamMenu.ShowChgTroopTips(true);
        }
    }

    /// <summary>
    /// Called by a slot before it pops its own submenu. The except value is that slot's
    /// teamPosition. Every other popped slot adds its hide coroutine to one MultiTask, and a tip is
    /// shown again unless it belongs to the except slot. The troop change tip still yields to the
    /// lack-of-general tip.
    /// </summary>
    IEnumerator CloseAllMarchTeamSubMenusCo(UIAnimTask animTask, int except)
    {
        var hideTask = new MultiTask();

        foreach (var generalMenuGo in View.marchTeamMenu.items)
        {
            var generalMenu = generalMenuGo.GetComponent<ConsoleNavigationTeamMenuItem>();
            if (generalMenu.teamPosition != except && generalMenu.Popuped)
            {
                hideTask.AddSubTask(generalMenu.HideSubMenusCo(animTask));
            }
        }

        if (lackOfGeneralIndex != -1 && except != lackOfGeneralIndex)
        {
            View.marchTeamMenu.ShowPrompTip(true);
        }
        else if (lackOfGeneralIndex == -1 && chgTroopGeneralIndex !=-1 && except != chgTroopGeneralIndex)
        {
            View.marchTeamMenu.ShowChgTroopTips(true);
        }

        yield return hideTask.Exec();
    }

    /// <summary>
    /// While a raise request is active, slots report that they cannot be cancelled. This stays true
    /// until the lower event clears the request.
    /// </summary>
    public bool IsCanCancel()
    {
        if (_raiseRequest != null)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Debounce flag for submenu clicks. It is set on a handled click and cleared by
    /// ReleaseSubmenuState one second later.
    /// </summary>
    bool _submenuClicking = false;

    /// <summary>
    /// Closes all dialogs first. The squad centre then opens at the team's position, and
    /// ReturnToMainChrome resumes the chrome when that dialog returns.
    /// </summary>
    void SubMenuHandlerSquad(MarchTeam marchTeam, ConsoleNavigationTeamMenuItem.SubMenuItemType itemType)
    {
        App.GUIMgr.CloseLuaLayout("townInfoLayout");
        if (marchTeam != null)
        {
            App.GUIMgr.CloseAllDialogs(() =>
            {
                App.GUIMgr.MainChrome.HideExcept();
                App.GUIMgr.OpenDialog(GUIDialogId.SquadCenter, marchTeam.position, null, ReturnToMainChrome());
            }
            );
        }
    }

    /// <summary>
    /// Closes the city info and layouts, then jumps to wherever the team currently is, based on its
    /// status. If the team has no march of its own, the march of the master mass it belongs to is
    /// used instead.
    /// </summary>
    void SubMenuHandlerPosition(MarchTeam marchTeam, ConsoleNavigationTeamMenuItem.SubMenuItemType itemType)
    {
        if (App.GUIMgr.IsCityInfoOpen())
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
        App.GUIMgr.CloseLuaLayout("GameLevelLayout");
        App.GUIMgr.CloseLuaLayout("townInfoLayout");

        App.GUIMgr.CloseAllDialogs(() =>
        {
            if (marchTeam != null)
            {
                MarchVO marchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(marchTeam.marchTeamId);
                if (marchVO == null)
                {
                    marchVO = App.ProxyMgr.MarchProxy.GetMasterMassMarchByMarchTeamId(marchTeam.marchTeamId);
                }

                switch (marchTeam.status)
                {
                    case MarchTeamStatus.TEAM_MARCHING:
                    case MarchTeamStatus.TEAM_RETREAT:
                    case MarchTeamStatus.TEAM_JOIN_MASS:
                    case MarchTeamStatus.TEAM_RECALL_MASS:
                        // In the map scene the camera focuses on the march directly. Otherwise the
                        // game switches to the map with a focus-on-march argument.
                        if (App.SceneMgr.IsInMapScene)
                        {
                            App.GUIMgr.MainChrome.CloseCityInfoView();
                            MapView.Current.SetFocusMarch(marchVO.MarchInfo.id, true);
                        }
                        else
                        {
                          GameUtils.SwitchToMapScene(new SceneMap.EnterArg()
                            {
                                action = SceneMap.EnterArg.Action.FocusOnMarch,
                                marchId = marchVO.MarchInfo.id
                            }
                          );
                        }
                        break;

                    case MarchTeamStatus.TEAM_BATTLE:
                    case MarchTeamStatus.TEAM_WAITING:
                        {
                            var defenseTeam = App.ProxyMgr.MarchTeamProxy.GetDefenseTeam();
                            // If the city is under attack and this team is the defence team, the
                            // player watches the city battle at their own city coordinates. In
                            // every other case the battle info is fetched, and the realtime battle
                            // scene opens only if that info exists and has not expired.
                            var inBattle = App.ProxyMgr.BattleProxy.IsSelfCityInBattle();

                            //First check where player defend the city:
                            if (inBattle && defenseTeam != null && defenseTeam.marchTeamId == marchTeam.marchTeamId)
                            {
                                App.ProxyMgr.BattleProxy.WatchBattle(App.ProxyMgr.CityProxy.city.Coord());
                            }
                            else
                            {
                                App.ProxyMgr.BattleProxy.GetBattleInfoByMarchTeamId(marchTeam.marchTeamId, () =>
                                {
                                }, (bi) =>
                                {
                                    if (bi.info != null && !BattleProxy.IsBattleExpired(bi.info))
                                    {
                                        App.GUIMgr.CloseAllDialogs();
                                        App.GUIMgr.MainChrome.CloseCityInfoView();

                                        GameUtils.SwitchToRealtimeBattleScene(bi.info);
                                    }
                                });
                            }
                        }
                        break;

                    case MarchTeamStatus.TEAM_MINING:
                    case MarchTeamStatus.TEAM_REINFORCE:
                        // Mining and reinforcing teams sit at their destination, so the map moves
                        // there.
                        App.ProxyMgr.MapProxy.MoveTo(marchVO.dst);
                        break;
                    case MarchTeamStatus.TEAM_WAIT_MASS://等待集结，跳转到聚集地
                        App.ProxyMgr.MapProxy.MoveTo(marchVO.src);
                        break;
                    case MarchTeamStatus.TEAM_IDLE:
                    default:
                        break;
                }
            }
        });

    }
    /// <summary>
    /// Only acts on a march that is currently marching and has a job. The destination is captured
    /// before the dialog opens, so that after an instant finish the map moves to where the march
    /// was heading, and only while in the map scene.
    /// </summary>
    void SubMenuHandlerSpeed(MarchTeam marchTeam, ConsoleNavigationTeamMenuItem.SubMenuItemType itemType)
    {
        if (marchTeam != null)
        {
            MarchVO marchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(marchTeam.marchTeamId);
            if (marchVO != null && marchVO.IsMarching())
            {
                string jobId = App.ProxyMgr.JobProxy.GetJobIdByMarchId(marchVO.MarchInfo.id);
                if (string.IsNullOrEmpty(jobId))
                {
                    return;
                }

                Coord marchDst = marchVO.dst;

                App.GUIMgr.OpenDialog(GUIDialogId.InstantFinish,
                    new Tupple<string, Action>(jobId, new Action(() =>
                   {
                       if (App.SceneMgr.IsInMapScene)
                       {
                           MapView.Current.MoveTo(marchDst);
                       }
                   })));

            }
        }
    }

    /// <summary>
    /// This is the recall that needs no break. When the march allows it, the server recall goes out
    /// directly with no dialog.
    /// </summary>
    void SubMenuHandlerRecall(MarchTeam marchTeam, ConsoleNavigationTeamMenuItem.SubMenuItemType itemType)
    {
        if (marchTeam == null) return;
        MarchVO marchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(marchTeam.marchTeamId);
        if (marchVO != null && marchVO.CanRecallNoBreak())
        {
            App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(marchTeam.marchTeamId, null);
        }
    }

    /// <summary>
    /// The one-second wait is what limits submenu clicks to one per second.
    /// </summary>
    IEnumerator ReleaseSubmenuState()
    {
        yield return Task.Wait(1f);
        _submenuClicking = false;
    }

    /// <summary>
    /// A click that arrives during the debounce window is ignored. An unknown item type clears the
    /// flag straight away and returns without starting the release timer.
    /// </summary>
    void OnSubmenuClick(MarchTeam marchTeam, ConsoleNavigationTeamMenuItem.SubMenuItemType itemType)
    {
        if (_submenuClicking)
            return;

        _submenuClicking = true;
        switch (itemType)
        {
            case ConsoleNavigationTeamMenuItem.SubMenuItemType.Squad:
                SubMenuHandlerSquad(marchTeam, itemType);
                break;
            case ConsoleNavigationTeamMenuItem.SubMenuItemType.Position:
                SubMenuHandlerPosition(marchTeam, itemType);
                break;
            case ConsoleNavigationTeamMenuItem.SubMenuItemType.Speedup:
                SubMenuHandlerSpeed(marchTeam, itemType);
                break;
            case ConsoleNavigationTeamMenuItem.SubMenuItemType.Recall:
                SubMenuHandlerRecall(marchTeam, itemType);
                break;
            case ConsoleNavigationTeamMenuItem.SubMenuItemType.RecallMarch:
                OnSubmenuHandlerRecallMarch(marchTeam, itemType);
                break;
            default:
                _submenuClicking = false;
                return;
        }

        App.TaskMgr.Exec(ReleaseSubmenuState());
    }

    /// <summary>
    /// This recall needs a break, so it always goes through the item consume dialog in city, outer
    /// city, map and battle scenes. On the map, the march is focused first.
    /// </summary>
    void OnSubmenuHandlerRecallMarch(MarchTeam marchTeam, ConsoleNavigationTeamMenuItem.SubMenuItemType itemType)
    {
        if (marchTeam == null) return;

        MarchVO marchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(marchTeam.marchTeamId);
        if (marchVO != null && marchVO.CanRecallWithBreak())
        {
            if (App.SceneMgr.IsInCityScene || App.SceneMgr.IsInOuterCityScene)
            {
                App.GUIMgr.OpenDialog(GUIDialogId.ItemConsumeDialog, marchVO);
            }
            else if (App.SceneMgr.IsInMapScene)
            {
                App.GUIMgr.MainChrome.CloseCityInfoView();
                MapView.Current.SetFocusMarch(marchVO.MarchInfo.id, false);
                App.GUIMgr.OpenDialog(GUIDialogId.ItemConsumeDialog, marchVO);

            }
            else if (App.SceneMgr.IsInBattleScene)
            {
                App.GUIMgr.OpenDialog(GUIDialogId.ItemConsumeDialog, marchVO);
            }
        }
    }

    /// <summary>
    /// Order matters here: job tracking and waiting labels update first, then the full strip is
    /// rebuilt, which also recomputes the tips.
    /// </summary>
    void MyMarchUpdated(object param)
    {
        UpdateJobTeamData();
        UpdateWaitingTeamData();
        UpdateMarchteamNavMenu();
    }

    /// <summary>
    /// The proxy's marches are copied so the filter does not touch the proxy. Only marches with
    /// both a team and a job are kept.
    /// </summary>
    void UpdateJobTeamData()
    {
        var marches = new Dictionary<string, MarchVO>(App.ProxyMgr.MarchProxy.Marches);
        //filter MyMarchs
        Utils.RemoveAll(marches, m => !m.HasMarchTeam() || !m.HasJob());

        // Tracked marches that disappeared stop their job display. Their keys are gathered in a
        // list and removed after the loop, because a dictionary cannot change while it is being
        // enumerated.
        List<string> removed = new List<string>();
        foreach (var march in _marches)
        {
            if (!marches.ContainsKey(march.Key) && _items.ContainsKey(march.Key))
            {
                _items[march.Key].CloseJobAreaDisplay();
                _items.Remove(march.Key);
                removed.Add(march.Key);
            }
        }
        foreach (var entry in removed)
        {
            _marches.Remove(entry);
        }

        // Every new march is tracked, but only one of the player's own gets a slot item. That item
        // is found through its team's position and starts its job display. Known marches just get
        // their data replaced.
        foreach (var march in marches)
        {
            if (!_marches.ContainsKey(march.Key))
            {
                //New MyMarch.
                _marches.Add(march.Key, march.Value);

                if (march.Value.IsMine())
                {
                    MarchTeam teamInfo = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(march.Value.MarchInfo.marchTeamId);
                    GameObject go = View.marchTeamMenu.items[(int)teamInfo.position];
                    ConsoleNavigationTeamMenuItem menuItem = go.GetComponent<ConsoleNavigationTeamMenuItem>();
                    _items.Add(march.Key, menuItem);
                    menuItem.StartJobAreaDisplay();
                }
            }
            else
            {
                //Update old one.
                _marches[march.Key] = march.Value;
            }
        }

        // isUpdateJob follows whether any march is being tracked.
        if (_marches.Count > 0 && !isUpdateJob)
        {
            isUpdateJob = true;
        }
        else if(_marches.Count == 0 && isUpdateJob)
        {
            isUpdateJob = false;
        }
    }

    private bool isUpdateJob = false;

    /// <summary>
    /// Each of the player's own waiting marches writes its battle order onto its team's slot. A
    /// march whose team cannot be found is skipped.
    /// </summary>
    void UpdateWaitingTeamData()
    {
        var marches = new Dictionary<string, MarchVO>(App.ProxyMgr.MarchProxy.Marches);
        foreach (var march in marches)
        {
            if (march.Value.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAITING && march.Value.IsMine())
            {
                MarchTeam teamInfo = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(march.Value.MarchInfo.marchTeamId);
                if (teamInfo == null) continue;
                GameObject go = View.marchTeamMenu.items[(int)teamInfo.position];
                ConsoleNavigationTeamMenuItem menuItem = go.GetComponent<ConsoleNavigationTeamMenuItem>();
                menuItem.UpdateWaitingDesc(march.Value.MarchInfo.battleOrder);
            }
        }
    }

    /// <summary>
    /// endAt and the server time are unsigned, so the subtraction only happens when endAt is later,
    /// which keeps it from wrapping. For example, endAt 1000 and time 940 give 60 seconds left. An
    /// endAt at or before the current time passes -1, which the existing comment links to the
    /// rolling display.
    /// </summary>
    void UpdateMarchTeamProgress()
    {
        var it = _items.GetEnumerator();

        while (it.MoveNext())
        {
            var item = it.Current;
            if (_marches[item.Key].MarchInfo.jobParams.endAt > App.ProxyMgr.ApplicationProxy.CurrentServerTime)
            {
                ulong leftTime = _marches[item.Key].MarchInfo.jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime;
                item.Value.UpdateJobProgress((long)leftTime, _marches[item.Key].MarchInfo.jobParams.duration);
            }
            else
            {
                //When server side was error, endAt < serverTime, need playing rolling.
                item.Value.UpdateJobProgress(-1, _marches[item.Key].MarchInfo.jobParams.duration);
            }
        }
    }

    /// <summary>
    /// Slot positions start at 0, but the unlock lookup takes a squad number starting at 1.
    /// Clicking locked slot 2 therefore shows the building level for squad 3.
    /// </summary>
    void LockedTeamClicked(uint position)
    {
        int req = (App.ProxyMgr.MarchTeamProxy.GetUnlockSquadBuildingLv((int)position + 1));
        var data = new Dictionary<string, object>() 
        { 
                { "hallofwar_level", req } 
        };
        App.GUIMgr.OpenConfirmation(DI18n.T("popup.march-team-locked", data));

    }

    /// <summary>
    /// Raising a slot hides whichever tip points at it.
    /// </summary>
    void RaiseTeam(uint position)
    {
        if ((lackOfGeneralIndex != -1) && (position == lackOfGeneralIndex))
        {
            View.marchTeamMenu.ShowPrompTip(false);
        }

        if (chgTroopGeneralIndex == position)
        {
            View.marchTeamMenu.ShowChgTroopTips(false);
        }
    }

    /// <summary>
    /// When a slot is lowered, its tip shows again, but only if the slot's submenu is not popped.
    /// The troop change tip only returns when no lack-of-general tip is active.
    /// </summary>
    void LowerTeam(uint position)
    {
        if ((lackOfGeneralIndex != -1) && (position == lackOfGeneralIndex))
        {
            var lackOfGeneralMenuGo = View.marchTeamMenu.items[lackOfGeneralIndex];
            var lackOfGeneralMenu = lackOfGeneralMenuGo.GetComponent<ConsoleNavigationTeamMenuItem>();

            if (!lackOfGeneralMenu.Popuped)
            {
                View.marchTeamMenu.ShowPrompTip(true);
            }
        }

        if ((position == chgTroopGeneralIndex) && (lackOfGeneralIndex == -1))
        {
            var chgTroopTipsGo = View.marchTeamMenu.items[chgTroopGeneralIndex];
            var chgTroopTip = chgTroopTipsGo.GetComponent<ConsoleNavigationTeamMenuItem>();

            if (!chgTroopTip.Popuped)
            {
                View.marchTeamMenu.ShowChgTroopTips(true);
            }
        }
    }

    bool CheckSelectable()
    {
        return mTeamSelectable;
    }

    void CreateNewTeam(uint position)
    {
        App.GUIMgr.CloseAllDialogs(() =>
        {
            App.GUIMgr.MainChrome.HideExcept();
            App.GUIMgr.OpenDialog(GUIDialogId.SquadCenter, position, null, ReturnToMainChrome());
        }
        );
    }

    /// <summary>
    /// This iterator is handed to dialogs and only runs when those dialogs return. At that point it
    /// resumes the chrome and then yields the raise request's resume handler, if there is one. It
    /// reads _raiseRequest at that time, not at the moment the dialog opened.
    /// </summary>
    IEnumerator ReturnToMainChrome()
    {
		App.GUIMgr.MainChrome.ResumeFromHide();

        if (_raiseRequest == null || _raiseRequest.resumeHandler == null)
            yield break;

        yield return _raiseRequest.resumeHandler;
    }

    /// <summary>
    /// Posts the slot position and its selected flag as a tuple for listeners of MarchTeamSelected.
    /// </summary>
    void SelectPosition(uint position, bool selected)
    {
        Tupple<uint, bool> info = new Tupple<uint, bool>();
        info.Item1 = position;
        info.Item2 = selected;

        App.EventMgr.Post(EventId.MarchTeamSelected, info);
    }

    void OnMarchTeamStatUpdated(object param)
    {
        // The param must be a boxed uint slot position. The slot's submenus are hidden
        // immediately.
        var position = (uint)param;
        View.marchTeamMenu.items[(int)position].GetComponent<ConsoleNavigationTeamMenuItem>().HideSubMenusImmediately(true);
    }

    void OnMarchTeamReceived(object param)
    {
        UpdateMarchteamNavMenu();
    }

    void OnBuildingListReceived(object param)
    {
        UpdateMarchteamNavMenu();
    }

    void OnPlayerArtilleryInfoReceived(object param)
    {
        UpdateMarchteamNavMenu();
    }

    /// <summary>
    /// Rebuilds all four slots. Slots below ActiveSquadCount are unlocked and the rest are locked.
    /// For each unlocked slot, the team at that position is looked up, and it may be null for an
    /// empty slot. The avatar name is the general's name in lower case with "gnr_icon_" in front,
    /// and the quality comes from the stats table. With no general, the avatar is empty and the
    /// quality is 0. Each tip index keeps the first slot that qualifies, so if slots 1 and 3 both
    /// lack generals, the index is 1.
    /// </summary>
    void UpdateMarchteamNavMenu()
    {
        List<MarchTeam> marchTeams = App.ProxyMgr.MarchTeamProxy.GetAllMarchTeam();
        List<GameObject> marchTeamItemsGO = View.marchTeamMenu.items;

        int activedTeams = App.ProxyMgr.MarchTeamProxy.ActiveSquadCount;

        if (lackOfGeneralIndex != -1)
            lackOfGeneralIndex = -1;

        if (chgTroopGeneralIndex != -1)
            chgTroopGeneralIndex = -1;

        for (int i = 0; i < 4; i++)
        {
            var teamMenu = marchTeamItemsGO[i].GetComponent<ConsoleNavigationTeamMenuItem>();

            if (i < activedTeams)
            {
                teamMenu.Locked = false;
                MarchTeam teamInfo = marchTeams.Find(m =>
                {
                    return m.position == (uint)i;
                }
                );

                General generalInfo = App.ProxyMgr.MarchTeamProxy.GetGeneralByMarchTeam(teamInfo);

                string generalAvatar = string.Empty;
                int generalQuality = 0;
                if (generalInfo != null)
                {
                    generalAvatar = "gnr_icon_" + generalInfo.name.ToLower();
                    generalQuality = GDSKit.general_stats.GetInstance(generalInfo.name).general_quality;
                }

                teamMenu.SetData(teamInfo, generalAvatar, generalQuality);

                if (ShowLackOfGeneralTip(teamMenu, teamInfo) && lackOfGeneralIndex == -1)
                {
                    lackOfGeneralIndex = i;
                }

                if (ShowChgTroopTips(teamInfo) && (chgTroopGeneralIndex == -1))
                {
                    chgTroopGeneralIndex = i;
                }
            }
            else
            {
                teamMenu.Locked = true;
            }
        }

        // Only one tip is visible at a time, and the lack-of-general tip takes priority.
        View.marchTeamMenu.ShowPrompTip(lackOfGeneralIndex != -1);
        View.marchTeamMenu.UpdatePrompTipPos(lackOfGeneralIndex);

        View.marchTeamMenu.ShowChgTroopTips(lackOfGeneralIndex == -1  && (chgTroopGeneralIndex != -1));
        View.marchTeamMenu.UpdateChgTroopTipsPos(chgTroopGeneralIndex);
    }

    /// <summary>
    /// Both the layout and the slot handlers assume exactly four slots. The sorting order is
    /// captured before any raise can change it.
    /// </summary>
    void InitMarchTeamNavMenu()
    {
        View.marchTeamMenu.menuCount = 4;
        View.marchTeamMenu.Layout();

        var marchTeamItems = View.marchTeamMenu.items;

        _sortingOrderBeforeRaised = View.marchTeamMenu.GetComponent<UIPanel>().sortingOrder;
        for (uint i = 0; i < 4; i++)
        {
            var menu = marchTeamItems[(int)i].GetComponent<ConsoleNavigationTeamMenuItem>();
            menu.CreateSubMenus();
            menu.closeOtherSubMenusHandler = CloseAllMarchTeamSubMenusCo;
            menu.createNewTeamHandler = CreateNewTeam;
            menu.raiseHandler = RaiseTeam;
            menu.lowerHandler = LowerTeam;
            menu.lockedHandler = LockedTeamClicked;
            menu.selectableChecker = CheckSelectable;
            menu.subMenuClickHandler = OnSubmenuClick;
            menu.isCanCancel = IsCanCancel;
            menu.teamPosition = i;

            menu.selectPositionHandler = SelectPosition;
        }

        UpdateMarchteamNavMenu();
    }

    /// <summary>
    /// Sent with RaiseMarchTeamNavMenu. The default position handler returns a slot index, or -1
    /// for none. An assignSortingOrder of 0 or less means the order is derived from the current
    /// dialog.
    /// </summary>
    public class RaiseMarchTeamNavMenuRequest
    {
        public System.Func<int> getDefaultPositionHandler;
        public System.Collections.IEnumerator resumeHandler;
        public bool needShowTween;
        public int assignSortingOrder;
        public bool changeSortingOrder = true;
    }

    RaiseMarchTeamNavMenuRequest _raiseRequest;

    /// <summary>
    /// The param must be a RaiseMarchTeamNavMenuRequest. When the sorting order is changed, it
    /// becomes the assigned order, or else the current dialog's sorting order plus 100, so a dialog
    /// at 30 gives 130. Depth is set to the same value. The default slot then plays its raise
    /// animation, and its tip is hidden.
    /// </summary>
    void OnRaiseMarchTeamNavMenuRequestReceived(object param)
    {
		_raiseRequest = param as RaiseMarchTeamNavMenuRequest;

        if (_raiseRequest.changeSortingOrder)
        {
            int order = 0;

            if (_raiseRequest.assignSortingOrder > 0)
            {
                order = _raiseRequest.assignSortingOrder;
            }
            else
            {
                int depth = 0;
                var curDdialog = App.GUIMgr.GetCurrentDialog();
                if (depth == 0 && curDdialog != null)
                    depth =  curDdialog.dialog.SortingOrder;
                order = depth + 100;
            }
            
            View.marchTeamMenu.GetComponent<UIPanel>().sortingOrder = order;
            View.marchTeamMenu.GetComponent<UIPanel>().depth = order;
        }

        if (_raiseRequest.needShowTween)
            View.OpenState(ConsoleMenu.ConsoleMenuState.General);

        if (_raiseRequest.getDefaultPositionHandler != null)
        {
            int defaultPosition = _raiseRequest.getDefaultPositionHandler();
            if (defaultPosition != -1)
            {
                var defaultItem = View.marchTeamMenu.items[defaultPosition].GetComponent<ConsoleNavigationTeamMenuItem>();
                var raiseUpAnim = defaultItem.GetRaiseUpAnimTask();
                App.UIAnimMgr.StartAnim(raiseUpAnim);

                if (defaultPosition == lackOfGeneralIndex)
                {
                    View.marchTeamMenu.ShowPrompTip(false);
                }

                if (defaultPosition == chgTroopGeneralIndex)
                {
                    View.marchTeamMenu.ShowChgTroopTips(false);
                }
            }
        }
    }

    /// <summary>
    /// Undoes a raise. The saved sorting order comes back, depth is set to that order plus 100, and
    /// the default slot's tip shows again. Clearing the request lets slots be cancelled again.
    /// Nothing happens when no raise is active.
    /// </summary>
    void OnLowerMarchTeamNavMenuRequestReceived(object param)
    {
        if (_raiseRequest != null)
        {
            if (_raiseRequest.changeSortingOrder)
            {
                View.marchTeamMenu.GetComponent<UIPanel>().sortingOrder = _sortingOrderBeforeRaised;
                View.marchTeamMenu.GetComponent<UIPanel>().depth = _sortingOrderBeforeRaised +100;
            }
            if (_raiseRequest.getDefaultPositionHandler != null)
            {
                int defaultPosition = _raiseRequest.getDefaultPositionHandler();
                if (defaultPosition == lackOfGeneralIndex && lackOfGeneralIndex != -1)
                {
                    View.marchTeamMenu.ShowPrompTip(true);
                }
                else if (defaultPosition == chgTroopGeneralIndex && chgTroopGeneralIndex != -1)
                {
                    View.marchTeamMenu.ShowChgTroopTips(true);
                }
            }
            _raiseRequest = null;
        }
    }

    void OnConsoleTeamSelectable(object param)
    {
        mTeamSelectable = (bool)param;
    }

    /// <summary>
    /// Runs when general or unit lists arrive. It recomputes both tip indices and their display
    /// exactly like UpdateMarchteamNavMenu, but leaves slot data and lock state as they are.
    /// </summary>
    void OnUpdateMessageDot(object param)
    {
        List<MarchTeam> marchTeams = App.ProxyMgr.MarchTeamProxy.GetAllMarchTeam();
        List<GameObject> marchTeamItemsGO = View.marchTeamMenu.items;

        int activedTeams = App.ProxyMgr.MarchTeamProxy.ActiveSquadCount;

        if (lackOfGeneralIndex != -1)
            lackOfGeneralIndex = -1;

        if (chgTroopGeneralIndex != -1)
            chgTroopGeneralIndex = -1;

        for (int i = 0; i < 4; i++)
        {
            var teamMenu = marchTeamItemsGO[i].GetComponent<ConsoleNavigationTeamMenuItem>();

            if (i < activedTeams)
            {
                MarchTeam teamInfo = marchTeams.Find(m =>
                {
                    return m.position == (uint)i;
                }
                );

                if (ShowLackOfGeneralTip(teamMenu, teamInfo) && (lackOfGeneralIndex == -1))
                {
                    lackOfGeneralIndex = i;
                }

                if (ShowChgTroopTips(teamInfo) && (chgTroopGeneralIndex == -1))
                {
                    chgTroopGeneralIndex = i;
                }
            }
        }

        View.marchTeamMenu.ShowPrompTip(lackOfGeneralIndex != -1);
        View.marchTeamMenu.UpdatePrompTipPos(lackOfGeneralIndex);

        View.marchTeamMenu.ShowChgTroopTips(lackOfGeneralIndex == -1 && (chgTroopGeneralIndex != -1));
        View.marchTeamMenu.UpdateChgTroopTipsPos(chgTroopGeneralIndex);
    }

    /// <summary>
    /// A free general is one whose teamPosition is negative. An empty slot qualifies whenever a
    /// free general exists. A team qualifies only when it is idle, has fewer than 5 generals, and a
    /// free general exists. During the first-time flow nothing qualifies.
    /// </summary>
    bool ShowLackOfGeneralTip(ConsoleNavigationTeamMenuItem marchTeamMenu,MarchTeam marchTeam)
    {
        bool isNotFTE = !AppEnv.IsFTE;
        bool haveFreeGeneral = App.ProxyMgr.GeneralProxy.GeneralList != null && App.ProxyMgr.GeneralProxy.GeneralList.generalList.Exists(ge => ge.teamPosition < 0);
        if (marchTeam == null)
        {
            //Is empity MarchTeam
            return isNotFTE && haveFreeGeneral;
        }

        bool isInRest = marchTeam.status == MarchTeamStatus.TEAM_IDLE;
        bool isGeneralNotFull = marchTeam.generalList == null || marchTeam.generalList.Count < 5;

        return isNotFTE && isInRest && isGeneralNotFull && haveFreeGeneral;
    }

    /// <summary>
    /// True for an idle team outside the first-time flow that has at least one general whose
    /// leadership allows a higher troop level than its current one. For example, current level 2
    /// and an available level of 3 gives true. Generals with an unknown troop type are skipped.
    /// </summary>
    bool ShowChgTroopTips(MarchTeam marchTeam)
    {
        if (marchTeam == null)
            return false;

        if (AppEnv.IsFTE)
            return false;

        if (marchTeam.status != MarchTeamStatus.TEAM_IDLE)
            return false;

        for (int i = 0; i < marchTeam.generalList.Count; i++)
        {
            var general = marchTeam.generalList[i];
            var unitType = TroopProxy.GetTroopTypeByString(general.unitType);
            if (unitType == TroopProxy.TroopType.None)
                continue;

            int avaliableLevel = App.ProxyMgr.TroopProxy.GetAvaliableMaxLevelTroop(unitType, general.finalLeaderShip);
            if(avaliableLevel > general.unitLevel)
                return true;
        }
        return false;
    }
    #endregion
}
