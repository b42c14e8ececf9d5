/*
 * A Unity behaviour for one march-team slot in the console navigation bar. It shows the slot's
 * team and opens a fan of action buttons above it. SetData and SetStatus fill the slot from a
 * MarchTeam: the empty or create state, the status icon and label, and the HP bar. The Locked
 * setter switches the locked visuals. A tap goes through OnMenuClick to ToggleGeneral, which calls
 * the locked or create handler, or queues a raise or lower UIAnimTask on App.UIAnimMgr. The
 * coroutines share the _popping, _popuped and _hiding flags: a popup waits while a hide runs, and
 * an interrupt waits while a popup runs. Press-and-hold or 3D touch opens the squad preview
 * dialog, and release closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using System;

public class ConsoleNavigationTeamMenuItem : MonoBehaviour
{
    public UISprite sprStatus;
    public UILabel lblStatusDesc;
    public UISprite sprGeneral;
    public UISprite general_quality_frame;
    public UISprite sprHpBar;
   
    /// <summary>
    /// Tints for the lock icon chosen by SetLock: highlight once the fortress level reaches this
    /// slot's threshold, grey before that.
    /// </summary>
    public Color lockGreyColor = Color.grey;  
    public Color lockHighlightColor = Color.white; 
    public ConsoleNavigationSubMenu subMenuTemplate;
    public GameObject subMenus;
    public GameObject marchteamContent;
    public GameObject lockedDesc;
    public GameObject createNewTeam;
    public GameObject statusGo;
    public UILabel jobTime;
    public UIProgressBar jobProgress;
    public GameObject jobArea;

    public GameObject clickEffect;

    public UISprite spLockICon;
	public GameObject lockEffect;
    /// <summary>
    /// Colour given to the HP bar while the slot is locked; the Locked setter resets it to white on
    /// unlock.
    /// </summary>
    public Color kHPBarColor = new Color();

    /// <summary>
    /// Pool of sub-menu buttons built once by CreateSubMenus; PopupSubMenusCo reuses them by index,
    /// so CreateSubMenus must run before the first popup.
    /// </summary>
    private List<ConsoleNavigationSubMenu> _submenuItems = new List<ConsoleNavigationSubMenu>();
    /// <summary>
    /// Buttons used by the popup in progress or on screen, cleared and rebuilt on each popup.
    /// </summary>
    private List<ConsoleNavigationSubMenu> _currentSubMenus = new List<ConsoleNavigationSubMenu>();

    /// <summary>
    /// Callbacks set by the owning menu; createNewTeamHandler, raiseHandler, lowerHandler,
    /// selectableChecker and subMenuClickHandler are called without a null check, so they must be
    /// assigned before the slot is tapped.
    /// </summary>
    public CloseOtherSubMenusHandler closeOtherSubMenusHandler;
    public Action<UInt32> createNewTeamHandler;
    public Action<UInt32> raiseHandler;
    public Action<UInt32> lowerHandler;
    public Action<UInt32> lockedHandler;
    public Func<bool> selectableChecker;
    public Func<bool> isCanCancel;

    /// <summary>
    /// Slot index. It is passed to every handler, given to the preview dialog, stored in animation
    /// conflict data and used as the fortress level threshold (times five) in SetLock.
    /// </summary>
    public UInt32 teamPosition = 0;

    /// <summary>
    /// Hold-to-preview timer: OnMenuPress arms it, LateUpdate counts it down, OnMenuRelease cancels
    /// it.
    /// </summary>
    private float mPopupCountDown = 3.0f;
    private bool mPopupBeginCountDown = false;

    private MarchTeam _currentMarchTeam;

    /// <summary>
    /// Maps a team status to the set of buttons to show. Only TEAM_MINING and TEAM_WAIT_MASS look
    /// at the march. A mining treasure march gets SquadPosition (two buttons), while any other
    /// mining march gets SquadPositionRecall (three). Unknown statuses throw.
    /// </summary>
    private MenuOption GetTeamSubMenuOption(MarchTeamStatus status, MarchType marchType, MassType massType, MarchVO vo = null)
    {
        switch (status)
        {
            case MarchTeamStatus.TEAM_IDLE:
				return MenuOption.Squad;
            case MarchTeamStatus.TEAM_MARCHING:
            case MarchTeamStatus.TEAM_JOIN_MASS:
				return MenuOption.SquadSpeedupPosition;
            case MarchTeamStatus.TEAM_RETREAT:
            case MarchTeamStatus.TEAM_RECALL_MASS:
				return MenuOption.SquadSpeedupPosition;
            case MarchTeamStatus.TEAM_WAITING:
                    return MenuOption.SquardPosRecallMarch;
            case MarchTeamStatus.TEAM_BATTLE:
            case MarchTeamStatus.TEAM_DEFENDER_BATTLE:
				return MenuOption.SquadPosition;
            case MarchTeamStatus.TEAM_MINING:
                if (marchType == MarchType.TREASURE_MARCH)
                {
                    return MenuOption.SquadPosition;
                }
                else
                {
						return MenuOption.SquadPositionRecall;
                }
            case MarchTeamStatus.TEAM_WAIT_MASS:
                if (massType == MassType.MASS_MASTER)
                {
					return MenuOption.SquadPosition;
                }
                else
                {
					return MenuOption.SquadPositionRecall;
                }
            case MarchTeamStatus.TEAM_REINFORCE:
                return MenuOption.SquadPositionRecall;
            default:
                throw new NotImplementedException(status.ToString());
        }

    }

    public void CreateSubMenus()
    {
        // Three matches the largest MenuOption, which sets three flags, so the pool always covers
        // a popup.
        for (var idx=0; idx<3; ++idx)
        {
            var subMenuItem = Instantiate(subMenuTemplate) as ConsoleNavigationSubMenu;
            Utils.AddChildAndReset(subMenus, subMenuItem.gameObject, true, true);
            _submenuItems.Add(subMenuItem);
        }
    }

    /// <summary>
    /// One button to show: its action type and the z rotation that places it in the fan around the
    /// slot.
    /// </summary>
    class SubMenuItemInfo
    {
        public SubMenuItemType itemType;
        public float zRot;
    }

    /// <summary>
    /// Decodes a MenuOption into buttons by testing each SubMenuItemType bit, sorting by flag value
    /// and assigning fan angles by count. For example, SquadPositionRecall yields Squad at 45,
    /// Position at 0 and Recall at -45 degrees. Empty yields an empty list.
    /// </summary>
    private List<SubMenuItemInfo> GetItemTypesFromOption(MenuOption opt)
    {
        var result = new List<SubMenuItemInfo>();
        foreach (SubMenuItemType type in Enum.GetValues(typeof(SubMenuItemType)))
        {
            // A plain > 0 test works because every SubMenuItemType value is a single positive bit.
            if (((int)opt & (int)type) > 0)
            {
                var info = new SubMenuItemInfo();
                info.itemType = type;
                result.Add(info);
            }
        }
        // Sorting by value fixes the fan order as Squad, Position, Speedup, Recall, RecallMarch,
        // whatever order the option combined them in.
        result.Sort(delegate(SubMenuItemInfo info1, SubMenuItemInfo info2)
        {
            return ((int)info1.itemType).CompareTo((int)info2.itemType);
        });

        if (result.Count == 1)
        {
            result[0].zRot = 0;
        }
        else if (result.Count == 2)
        {
            result[0].zRot = 30;
            result[1].zRot = -30;
        }
        else if (result.Count == 3)
        {
            result[0].zRot = 45;
            result[1].zRot = 0;
            result[2].zRot = -45;
        }
        return result;
    }

    /// <summary>
    /// A slot the owner marks unselectable only shows a toast and does not toggle.
    /// </summary>
    public void OnMenuClick()
    {
        if (selectableChecker() == false)
        {
			App.GUIMgr.ShowTextToaster(DI18n.T("errors.marchteam_can_not_be_choose"),-1);
            return;
        }
        ToggleGeneral();
    }

    /// <summary>
    /// Order matters: a locked slot goes to the locked handler, a slot with no generals goes to
    /// team creation, and only a real team toggles between raise and lower animations.
    /// </summary>
    void ToggleGeneral()
    {
        if (_locked)
        {
            if (lockedHandler != null)
            {
                lockedHandler(teamPosition);
            }
            return;
        }
        if (_currentMarchTeam == null || _currentMarchTeam.generalList.Count == 0)
        {
            createNewTeamHandler(teamPosition);
            return;
        }
        // _popuped turns true only after the popup animation ends, so a tap during the popup
        // queues another raise task instead of a lower.
        if (_popuped)
        {
            App.UIAnimMgr.StartAnim(GetLowerAnimTask());
        }
        else
        {
            App.UIAnimMgr.StartAnim(GetRaiseUpAnimTask());
        }
    }

    /// <summary>
    /// With 3D touch the preview comes from OnMenu3DTouchPress; otherwise a one-second hold timer
    /// starts.
    /// </summary>
    public void OnMenuPress()
    {
        bool is3DTouchEnabled = App.GUIMgr.Is3DTouchEnabled();

        if (is3DTouchEnabled)
        {
            //do nothing here
        }
        else
        {
            mPopupCountDown = 1.0f;
            mPopupBeginCountDown = true;
        }

    }

    /// <summary>
    /// Counts the hold timer down per frame. At about 0.016 s per frame, the one-second timer drops
    /// below zero after roughly 63 frames, opens the preview once and disarms.
    /// </summary>
    void LateUpdate()
    {
        if (mPopupBeginCountDown)
        {
            mPopupCountDown -= Time.deltaTime;
            if (mPopupCountDown < 0.0f)
            {
                mPopupBeginCountDown = false;
                mPopupCountDown = 0.0f;
                OpenPreview();
            }
        }

    }

    /// <summary>
    /// Release cancels any pending hold and asks to close the preview even if it never opened.
    /// </summary>
    public void OnMenuRelease()
    {
        mPopupBeginCountDown = false;

        ClosePreview();
    }

    //force touch related
    public void OnMenu3DTouchPress()
    {
        OpenPreview();
    }

    /// <summary>
    /// The preview is skipped for an empty team, a team in battle and during FTE. It opens only if
    /// the SquadPopup dialog is not already open, so a hold and a 3D touch together open it once.
    /// </summary>
    void OpenPreview()
    {
        if(_currentMarchTeam == null || _currentMarchTeam.generalList.Count == 0)
        {
            return;
        }
        if(MarchTeamProxy.IsTeamInBattle(_currentMarchTeam.status))
        {
            return;
        }
        if(AppEnv.IsFTE)
        {
            return;
        }
        if (App.GUIMgr.GetDialog(GUIDialogId.SquadPopup) == null)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.SquadPopup, teamPosition);
        }
    }

    /// <summary>
    /// During FTE this neither closes nor opens the preview, matching the guard in OpenPreview.
    /// </summary>
    void ClosePreview()
    {
        if (AppEnv.IsFTE)
        {
            return;
        }

        ProcClosePopupDlg();
    }

    /// <summary>
    /// Closes the squad preview, waiting only for the animation lock.
    /// </summary>
    private void ProcClosePopupDlg()
    {
        GUIMgr.GUIDialogCloseRequest closeRequest = new GUIMgr.GUIDialogCloseRequest();
        closeRequest.dialogId = GUIDialogId.SquadPopup;
        closeRequest.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;
        App.GUIMgr.CloseDialog(closeRequest);
    }

    

    /// <summary>
    /// True from the end of the popup animation until a hide starts.
    /// </summary>
    private bool _popuped;

    public bool Popuped { get { return _popuped; } }

    /// <summary>
    /// Interrupt handler of the raise task. If a popup is still animating, it waits for it to
    /// finish and then snaps the menu shut without restoring the map coordinate menu; otherwise it
    /// does nothing.
    /// </summary>
    IEnumerator InterruptAnimCo()
    {
        if (_popuped == false && _popping == true)
        {
            while (_popping)
            {
                yield return null;
            }
            HideSubMenusImmediately(false);
            yield break;
        }
    }

    /// <summary>
    /// Runs the hide coroutine on the task manager without waiting for it.
    /// </summary>
    public void HideSubMenus(UIAnimTask animTask)
    {
        App.TaskMgr.Exec(HideSubMenusCo(animTask));
    }

    /// <summary>
    /// Snaps the menu to its hidden state with no animation: panel alpha 0, anchor back to y 0 and
    /// every pooled button disabled. It does nothing when the menu is not popped.
    /// </summary>
    public void HideSubMenusImmediately(bool ifShowCoord = true)
    {
        if (_popuped == false)
        {
            return;
        }

        var panel = subMenus.GetComponent<UIPanel>();
        panel.alpha = 0;

        var layout = GetComponent<GUIAnchor>();
        layout.Position = new Vector2(layout.Position.x, 0);
        foreach (var submenu in _submenuItems)
        {
            submenu.gameObject.SetActive(false);
        }
        _popuped = false;

        if (ifShowCoord)
        {
            App.GUIMgr.MainChrome.ShowMapCoordMenu();
        }
        
    }


    /// <summary>
    /// True while the hide animation runs; PopupSubMenusCo waits on it so a new popup never
    /// overlaps a closing one.
    /// </summary>
    private bool _hiding;
    /// <summary>
    /// Animated hide. _popuped is cleared before animating, so a second hide during this one
    /// returns at once. The fade and slide are added to animTask's list when one is given.
    /// needRetSelect is set only by the lower task and tells selectPositionHandler the slot is
    /// deselected.
    /// </summary>
    public IEnumerator HideSubMenusCo(UIAnimTask animTask, bool needRetSelect = false)
    {
        if (_popuped == false)
        {
            yield break;
        }
        _hiding = true;
        _popuped = false;

        if (selectPositionHandler != null && needRetSelect)
        {
            selectPositionHandler(teamPosition, false);
        }
        
        var panels = subMenus.GetComponent<UIPanel>();

        var popupTask = new MultiTask();
        var layout = GetComponent<GUIAnchor>();

        var hideSubMenuPanelAlphaAnim = new UIPanelAlphaAnimation(panels, 1, 0, subMenuTemplate.hideAnimDuration);
        var hideSubMenuAnchorSlideAnim = new GUIAnchorSlideAnimation(layout, layout.Position,
            new Vector2(layout.Position.x, 0), subMenuTemplate.hideAnimDuration);
        if (animTask != null)
        {
            animTask.anims.Add(hideSubMenuPanelAlphaAnim);
            animTask.anims.Add(hideSubMenuAnchorSlideAnim);
        }

        popupTask.AddSubTask(hideSubMenuPanelAlphaAnim.DoAnimation());
        popupTask.AddSubTask(hideSubMenuAnchorSlideAnim.DoAnimation());

        // The map coordinate menu returns when the hide starts, not when it ends.
        App.GUIMgr.MainChrome.ShowMapCoordMenu();

        yield return popupTask.Exec();

        // Buttons are disabled only after the fade, so they stay visible while fading out.
        foreach (var submenu in _submenuItems)
        {
            submenu.gameObject.SetActive(false);
        }
        _hiding = false;
    }

    //return all squads back to default pos
    public delegate IEnumerator CloseOtherSubMenusHandler(UIAnimTask animTask, int except);
    public delegate bool IsShouldPopupSubMenu();
    /// <summary>
    /// Body of the raise task. It does nothing if already popped or popping. It closes every other
    /// slot through closeOtherSubMenusHandler, excluding this one, and in the same MultiTask either
    /// fires the Position action at once for a team in battle or selects the slot and pops the
    /// menu. _currentMarchTeam is non-null here because ToggleGeneral starts a raise only for a
    /// team with generals.
    /// </summary>
    IEnumerator PopupSubMenuAndCloseOthersCo(UIAnimTask animTask)
    {
        if (_popuped == true || _popping == true)
        {
            yield break;
        }
        
        var task = new MultiTask();
        if (closeOtherSubMenusHandler != null)
        {
            task.AddSubTask(closeOtherSubMenusHandler(animTask, (int)teamPosition));
        }


        if (MarchTeamProxy.IsTeamInBattle(_currentMarchTeam.status))
        {
            task.AddSubTask(ClickDefaultSubMenuCo(SubMenuItemType.Position));
        }
        else
        {
            if (selectPositionHandler != null)
            {
                 selectPositionHandler(teamPosition, true);
            }

            task.AddSubTask(PopupSubMenusCo(animTask));
        }

        yield return task.Exec();
    }

    /// <summary>
    /// Called with (teamPosition, true) when a non-battle team is raised and with false when the
    /// lower task hides it.
    /// </summary>
    public Action<UInt32, bool> selectPositionHandler;

    /// <summary>
    /// Fires a button action with no menu, used for battle teams that go straight to Position.
    /// </summary>
    IEnumerator ClickDefaultSubMenuCo(SubMenuItemType subMenuItemType)
    {
        subMenuClickHandler(_currentMarchTeam, subMenuItemType);
        yield break;
    }

    private bool _popping;

    public bool Popping { get { return _popping; } }

    /// <summary>
    /// Builds and animates the button fan. When the menu is already popped, this call hides it
    /// instead. Otherwise it marks popping, waits out any hide, picks buttons from the team status
    /// and march, then fades the panel in, slides the slot up and shows each button together.
    /// </summary>
    IEnumerator PopupSubMenusCo(UIAnimTask animTask)
    {
        if (_popuped)
        {
            yield return HideSubMenusCo(animTask);
            yield break;
        }

        _popping = true;
        while (_hiding)
        {
            yield return null;
        }
        _currentSubMenus.Clear();

        var popupTask = new MultiTask();

        MarchVO marchInfovo = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(_currentMarchTeam.marchTeamId);
        // With no march found, the defaults are MINING_MARCH and MASS_MASTER. For example, a
        // TEAM_WAIT_MASS team with no march gets SquadPosition, with no Recall.
        MarchType marchtype = marchInfovo != null ? marchInfovo.MarchInfo.marchType : MarchType.MINING_MARCH;
        MassType massType = marchInfovo != null ? marchInfovo.MarchInfo.massType : MassType.MASS_MASTER;

        var infos = GetItemTypesFromOption(GetTeamSubMenuOption(_currentMarchTeam.status, marchtype, massType, marchInfovo));

        int usedCount = 0;
        foreach (var itemInfo in infos)
        {
            // Buttons are taken from the pool in order, so the pool needs at least as many items
            // as infos.
            var subMenuItem = _submenuItems[usedCount];
            subMenuItem.itemType = itemInfo.itemType;
            // Each click hides the menu first, then forwards the action with the team held at
            // click time.
            subMenuItem.onClickHandler = (subMenuItemType) =>
            {
                HideSubMenus(null);
                subMenuClickHandler(_currentMarchTeam, subMenuItemType);
            };
            subMenuItem.gameObject.SetActive(true);

            string subMenuSpr = GetSubMenuIcon(itemInfo.itemType);
            subMenuItem.sprMenu.spriteName = subMenuSpr;
            // The button is turned by its fan angle while its icon is reset to no world rotation
            // so it stays upright.
            subMenuItem.transform.localEulerAngles = new Vector3(0, 0, itemInfo.zRot);
            subMenuItem.sprMenu.transform.rotation = Quaternion.identity;
            usedCount++;
            _currentSubMenus.Add(subMenuItem);

            //here fte requirmenet
            if (AppEnv.IsFTE)
            {
                if (subMenuItem.itemType == SubMenuItemType.Squad)
                {
                    // The trigger key is "ConsoleNavigationMenu", then the team's position, then
                    // the enum name "Squad".
                    FTEMask.AddTrigger("ConsoleNavigationMenu" + _currentMarchTeam.position + SubMenuItemType.Squad, subMenuItem.sprFrame.gameObject);
                }
            }

        }

        var panels = subMenus.GetComponent<UIPanel>();

        var showSubMenuPanelAlphaAnim = new UIPanelAlphaAnimation(panels, 0, 1, subMenuTemplate.showAnimDuration);
        if (animTask != null)
        {
            animTask.anims.Add(showSubMenuPanelAlphaAnim);
        }
        popupTask.AddSubTask(showSubMenuPanelAlphaAnim.DoAnimation());

        var layout = GetComponent<GUIAnchor>();
        var showSubMenuAnchorSlideAnim = new GUIAnchorSlideAnimation(layout, layout.Position,
                                                    new Vector2(layout.Position.x, 30), subMenuTemplate.showAnimDuration);
        if (animTask != null)
        {
            animTask.anims.Add(showSubMenuAnchorSlideAnim);
        }
        popupTask.AddSubTask(showSubMenuAnchorSlideAnim.DoAnimation());

        foreach (var submenuItem in _currentSubMenus)
        {
            popupTask.AddSubTask(submenuItem.Show(animTask));
        }

        // The map coordinate menu stays hidden while the fan is open.
        App.GUIMgr.MainChrome.HideMapCoordMenu();

        yield return popupTask.Exec();

        // Both flags change only after every popup animation has ended, which is what
        // InterruptAnimCo waits on.
        _popuped = true;
        _popping = false;
    }

    /// <summary>
    /// The icon name is "icon_btn_" plus the lower-case enum name, e.g. Squad gives
    /// "icon_btn_squad". RecallMarch reuses the Recall icon, "icon_btn_recall".
    /// </summary>
    string GetSubMenuIcon(SubMenuItemType itemType)
    {
        if (itemType == SubMenuItemType.RecallMarch)
        {
            return "icon_btn_" + SubMenuItemType.Recall.ToString().ToLower();
        }
        return "icon_btn_" + itemType.ToString().ToLower();
    }

    /// <summary>
    /// Builds the task that lowers this slot, tagged as (teamPosition, false). Given conflict data
    /// for the same slot, it answers Queue when the raised flag is true and Reject when false. For
    /// any other slot it answers InterrputAndInsert. lowerHandler runs when the task completes.
    /// </summary>
    public UIAnimTask GetLowerAnimTask()
    {
        var lowerAnimTask = new UIAnimTask(UIAnimTask.UIAnimType.ConsoleMenuMarchTeamRaiseUp);

        lowerAnimTask.animTask = HideSubMenusCo(lowerAnimTask, true);
        lowerAnimTask.checkConflictHandler =
            delegate(System.Object conflictPara)
            {
                var tupple = conflictPara as Tupple<UInt32, bool>;
                var teamId = tupple.Item1;
                var raisedUp = tupple.Item2;
                if (teamId == teamPosition)
                {
                    if (raisedUp)
                    {
                        return UIAnimTask.UIAnimConflictType.Queue;
                    }
                    return UIAnimTask.UIAnimConflictType.Reject;
                }
                else
                {
                    return UIAnimTask.UIAnimConflictType.InterrputAndInsert;
                }
            };
        lowerAnimTask.conflictPara = new Tupple<UInt32, bool>
        {
            Item1 = teamPosition, 
            Item2 = false
        };

        lowerAnimTask.completeCallback = delegate(UIAnimTask task)
        {
            lowerHandler(teamPosition);
        };
        return lowerAnimTask;
    }

    /// <summary>
    /// Builds the task that raises this slot, tagged as (teamPosition, true). It rejects any
    /// conflict from the same slot and interrupts and inserts for other slots. raiseHandler runs
    /// when the task begins, and InterruptAnimCo handles interruption.
    /// </summary>
    public UIAnimTask GetRaiseUpAnimTask()
    {
        var raiseUpAnimTask = new UIAnimTask(UIAnimTask.UIAnimType.ConsoleMenuMarchTeamRaiseUp);

        raiseUpAnimTask.animTask = PopupSubMenuAndCloseOthersCo(raiseUpAnimTask);
        raiseUpAnimTask.checkConflictHandler =
            delegate(System.Object conflictPara)
            {
                var tupple = conflictPara as Tupple<UInt32, bool>;
                var teamId = tupple.Item1;
                if (teamId == teamPosition)
                {
                    return UIAnimTask.UIAnimConflictType.Reject;
                }
                else
                {
                    return UIAnimTask.UIAnimConflictType.InterrputAndInsert;
                }
            };
        raiseUpAnimTask.beginHandler = delegate(UIAnimTask task)
        {
            raiseHandler(teamPosition);
        };
        raiseUpAnimTask.conflictPara = new Tupple<UInt32, bool>
        {
            Item1 = teamPosition, 
            Item2 = true
        };

        raiseUpAnimTask.interruptHandler = InterruptAnimCo;

        return raiseUpAnimTask;
    }

    /// <summary>
    /// Slots start locked until the owner sets Locked to false.
    /// </summary>
    private bool _locked = true;

    /// <summary>
    /// The setter can only switch the content and create-new objects off, never on (activeSelf
    /// &amp;&amp; !value); SetData turns them back on. It also recolours the HP bar and refreshes
    /// the lock icon.
    /// </summary>
    public bool Locked
    {
        get { return _locked; }
        set 
        {
            _locked = value;
            lockedDesc.SetActive(value);
            marchteamContent.SetActive(marchteamContent.activeSelf && !value);
            createNewTeam.SetActive(createNewTeam.activeSelf && !value);
            if (_locked)
            {
                sprHpBar.color = kHPBarColor;
            }
            else
            {
                sprHpBar.color = Color.white;
            }
            SetLock();
        }
    }

    /// <summary>
    /// Works only while locked. A slot counts as enabled when the fortress level is at least five
    /// times its position, so slot 2 needs level 10. Slot 0 changes neither branch. Switching the
    /// effect off and on restarts it.
    /// </summary>
    private void SetLock()
    {
        if(!_locked) return;

        // The fortress is looked up by the lower-cased enum name.
        Building fortress = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Fortress.ToString().ToLower());
        bool isFortressEnable = false;
        if (fortress != null && fortress.level >= teamPosition*5)
            isFortressEnable = true;

        if (isFortressEnable && teamPosition > 0)
        {
            lockEffect.SetActive(false);
            spLockICon.color = lockHighlightColor;
            lockEffect.SetActive(true);
        }
        else if (teamPosition > 0 && !isFortressEnable)
        {
            spLockICon.color = lockGreyColor;
            lockEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Grouped checks come first. Any other status named TEAM_X falls back to "console_x", with the
    /// "team_" prefix removed from the lower-cased name.
    /// </summary>
    string GetStatusSpriteName(MarchTeamStatus status)
    {
        if (MarchTeamProxy.IsTeamInMarching(status))
        {
            return "console_marching";
        }

        if (MarchTeamProxy.IsTeamInBattle(status))
        {
            return "console_battle";
        }

        if (MarchTeamStatus.TEAM_WAITING == status)
        {
            return "console_waiting";
        }
        if(MarchTeamStatus.TEAM_MINING == status)
        {
            return "console_collect";
        }
        var spriteName = status.ToString().ToLower();
        var suffx = spriteName.Substring("team_".Length);
        var result = "console_" + suffx;
        return result;
    }

    /// <summary>
    /// Sets the status icon and label for each status, then the click effect and HP bar. An
    /// unhandled status throws.
    /// </summary>
    void SetStatus(MarchTeam marchTeam)
    {
        switch (marchTeam.status)
        {
            case MarchTeamStatus.TEAM_IDLE:
                lblStatusDesc.gameObject.SetActive(false);
                // An idle team that is the city's defense team gets the defense icon; other idle
                // teams show no status.
                if (marchTeam.marchTeamId == App.ProxyMgr.CityProxy.city.defenseTeamId)
                {
                    statusGo.SetActive(true);
                    sprStatus.gameObject.SetActive(true);
                    sprStatus.spriteName = "console_defense";
                }
                else//present none status icon
                {
                    statusGo.SetActive(false);
                }
                break;

            
            case MarchTeamStatus.TEAM_WAITING:
                statusGo.SetActive(true);
                sprStatus.gameObject.SetActive(true);
                sprStatus.spriteName = GetStatusSpriteName(marchTeam.status);
                break;
            
            case MarchTeamStatus.TEAM_BATTLE:
                statusGo.SetActive(true);
                lblStatusDesc.gameObject.SetActive(true);
                sprStatus.gameObject.SetActive(true);
                sprStatus.spriteName = GetStatusSpriteName(marchTeam.status);
                lblStatusDesc.text = DI18n.T("dialog.march.battling");
                break;
            case MarchTeamStatus.TEAM_MARCHING:
            case MarchTeamStatus.TEAM_MINING:
            case MarchTeamStatus.TEAM_RETREAT:
            case MarchTeamStatus.TEAM_DEFENDER_BATTLE:
            case MarchTeamStatus.TEAM_JOIN_MASS:
            case MarchTeamStatus.TEAM_RECALL_MASS:
                lblStatusDesc.gameObject.SetActive(false);
                statusGo.SetActive(true);
                sprStatus.gameObject.SetActive(true);
                MarchVO currentMarchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(marchTeam.marchTeamId);
                // A mining team on a treasure march shows the treasure icon instead of the collect
                // icon.
                if (marchTeam.status == MarchTeamStatus.TEAM_MINING)
                {
                    if (currentMarchVO != null && currentMarchVO.MarchInfo.marchType == MarchType.TREASURE_MARCH)
                        sprStatus.spriteName = "console_treasure";
                    else
                        sprStatus.spriteName = GetStatusSpriteName(marchTeam.status);
                }
                else
                {
                    sprStatus.spriteName = GetStatusSpriteName(marchTeam.status);
                }
                break;
		  	case MarchTeamStatus.TEAM_WAIT_MASS:
                statusGo.SetActive(true);
                lblStatusDesc.gameObject.SetActive(false);
                sprStatus.gameObject.SetActive(true);
                sprStatus.spriteName = "console_mass";
                break;

            // Reinforce shows the label and hides the icon by default; the march type picks the
            // text. The capital and territory branches turn the icon back on. A territory status
            // not listed here leaves the label text unchanged.
            case MarchTeamStatus.TEAM_REINFORCE:
                lblStatusDesc.gameObject.SetActive(true);
                statusGo.SetActive(true);
                sprStatus.gameObject.SetActive(false);
                MarchVO currentVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(marchTeam.marchTeamId);
                if (currentVO != null && currentVO.MarchInfo.marchType == MarchType.FRONTIER_FORTRESS_MARCH)
                {
                   lblStatusDesc.text = DI18n.T("dialog.march.stationing");
                }
                else if (currentVO != null && currentVO.MarchInfo.marchType == MarchType.CAPITAL_MARCH)
                {
                    if(App.ProxyMgr.CapitalWarProxy.IsTeamGunner(currentVO.MarchInfo.marchTeamId))
                    {
                        lblStatusDesc.text = DI18n.T("dialog.capital_war.fortress.gunner");
                    }
                    else
                    {
                        lblStatusDesc.text = DI18n.T("dialog.march.garisson");
					}
					sprStatus.gameObject.SetActive(true);
					sprStatus.spriteName = "console_waiting";
                }
                else if (currentVO != null && currentVO.MarchInfo.marchType == MarchType.ALLIANCE_TERRITORY_MARCH)
                {
                    var teamStatus = App.ProxyMgr.AllianceTerritoryProxy.GetMarchTeamTerritoryStatus(marchTeam, currentVO);

					sprStatus.gameObject.SetActive(true);
                    if (teamStatus == AllianceTerritoryProxy.TeamStatus.Construnction)
                    {
                        sprStatus.spriteName = "console_construction";
                        lblStatusDesc.text = DI18n.T("dialog.march.coconing");
                    }
                    else if (teamStatus == AllianceTerritoryProxy.TeamStatus.Repair)
                    {
                        sprStatus.spriteName = "console_construction";
                        lblStatusDesc.text = DI18n.T("dialog.march.repairing");
                    }
                    else if (teamStatus == AllianceTerritoryProxy.TeamStatus.Station)
                    {
                        sprStatus.spriteName = "console_waiting";
                        lblStatusDesc.text = DI18n.T("dialog.march.garisson");
                    }
					else if (teamStatus == AllianceTerritoryProxy.TeamStatus.StrongHoldStation)
					{
						lblStatusDesc.gameObject.SetActive(false);
						sprStatus.spriteName = "console_alliancestronghold_station";
					}
                }
                else if (currentVO != null && currentVO.MarchInfo.marchType == MarchType.CITY_WAR_MARCH)
                {
                    lblStatusDesc.text = DI18n.T("dialog.march.garisson");
                }
                else
                {
                    lblStatusDesc.text = DI18n.T("dialog.march.reinforcing");
                }
                break;
            default:
                throw new NotImplementedException(marchTeam.status.ToString());
        }

        // Only a battle status turns on the click effect and hides the HP bar; mining teams still
        // show the HP bar.
        bool inBattleOrMining = MarchTeamProxy.IsTeamInBattle(marchTeam.status) ;
        clickEffect.SetActive(inBattleOrMining);

        if (inBattleOrMining)
        {
            sprGeneral.gameObject.SetActive(true);
            sprHpBar.gameObject.SetActive(false);
        }
        else
        {
            sprGeneral.gameObject.SetActive(true);
            // HP ratio is total units over total leadership. For example, units 800 + 1200 over
            // leadership 1000 + 1500 gives 2000 / 2500 = 0.8. A zero total shows a full bar.
            int totalHp = 0;
            int curHp = 0;
            foreach (var p in marchTeam.generalList)
            {
                curHp += Convert.ToInt32(p.unitQty);
                totalHp += (int)p.finalLeaderShip;
            }
            float ratio = totalHp == 0 ? 1 : ((float)curHp) / totalHp ;

            sprHpBar.gameObject.SetActive(true);
            sprHpBar.fillAmount = ratio;
        }
    }

    /// <summary>
    /// Stores the team and redraws the slot. A null team or one with no generals shows the
    /// create-new state and restarts the lock effect when unlocked. Otherwise it sets the general
    /// head, the quality frame colour and the status.
    /// </summary>
    public void SetData(MarchTeam marchTeam, string generalHead, int general_quality)
    {
        _currentMarchTeam = marchTeam;
        subMenus.SetActive(true);
        if (_currentMarchTeam == null || _currentMarchTeam.generalList.Count == 0)
        {
            marchteamContent.SetActive(false);
            createNewTeam.SetActive(true);
            sprHpBar.gameObject.SetActive(false);
            jobProgress.transform.parent.gameObject.SetActive(false);
            if (!Locked)
            {
                lockEffect.SetActive(false);
                lockEffect.SetActive(true);
            }
            return;
        }
        lockEffect.SetActive(false);
        marchteamContent.SetActive(true);
        createNewTeam.SetActive(false);
        sprGeneral.spriteName = generalHead;
        general_quality_frame.color = Utils.getQualityColor(general_quality);
        SetStatus(marchTeam);
    }

    /// <summary>
    /// A negative leftTime shows a full bar and waiting text. Otherwise the bar is the elapsed
    /// fraction: whole 600, left 150 gives 450 / 600 = 0.75.
    /// </summary>
    public void UpdateJobProgress(long leftTime, ulong jobWholeTime)
    {
        if (leftTime < 0)
        {
            jobProgress.value = 1;
            jobTime.text = DI18n.T("dialog.march.waiting");
        }
        else
        {
            jobProgress.value = ((long)jobWholeTime - leftTime) / (float)jobWholeTime;
            jobTime.text = TimeFormatter.FormatH2M2S2Trim((int)leftTime, 2);
        }
    }

    public void StartJobAreaDisplay()
    {
        jobArea.SetActive(true);
    }

    /// <summary>
    /// Hides the job area and clears the timer text and bar, so the next display starts from empty.
    /// </summary>
    public void CloseJobAreaDisplay()
    {
        jobArea.SetActive(false);
        jobTime.text = " ";
        jobProgress.value = 0;
    }

    /// <summary>
    /// Shows the waiting text with a queue number, e.g. order 3 appends "(3)".
    /// </summary>
    public void UpdateWaitingDesc(UInt32 order)
    {
        lblStatusDesc.gameObject.SetActive(true);
        lblStatusDesc.text = DI18n.T("dialog.march.waiting") + "(" + order + ")";
    }

    public SubMenuClickHandler subMenuClickHandler;
    public delegate void SubMenuClickHandler(MarchTeam marchTeam, SubMenuItemType itemType);

    /// <summary>
    /// Each option is an OR of SubMenuItemType bits, which GetItemTypesFromOption decodes back into
    /// buttons. Empty gives no buttons.
    /// </summary>
    [Flags]
    public enum MenuOption
    {
        Empty = 0,
        Squad = (int)SubMenuItemType.Squad,
        Speedup = (int)SubMenuItemType.Speedup,
        Position = (int)SubMenuItemType.Position,
		SquadSpeedup = (int)(SubMenuItemType.Squad | SubMenuItemType.Speedup),
		SquadPosition = (int)(SubMenuItemType.Squad | SubMenuItemType.Position),
		SpeedupPosition = (int)(SubMenuItemType.Speedup | SubMenuItemType.Position),	
		SquadSpeedupPosition = (int)(SubMenuItemType.Squad | SubMenuItemType.Speedup | SubMenuItemType.Position),
		SquadPositionRecall = (int)(SubMenuItemType.Squad | SubMenuItemType.Position | SubMenuItemType.Recall), 
        SquardPosRecallMarch = (int)(SubMenuItemType.Squad | SubMenuItemType.Position | SubMenuItemType.RecallMarch),
    }

    /// <summary>
    /// Single-bit action types whose numeric order sets the fan order of the buttons.
    /// </summary>
    [Flags]
    public enum SubMenuItemType
    {
        Squad = 1 << 0,
		Position = 1 << 4,
        Speedup = 1 << 8,
        Recall = 1 << 12,
		RecallMarch = 1 << 16,
    }
}
