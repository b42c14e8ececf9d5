/*
 * Drives the general management screen by listening for events about generals, cities and
 * equipment and, on each one, reloading data from App.ProxyMgr.GeneralProxy into the view's grid,
 * info, skills, enhancement, equipment and combo panels. OnOpen wires the view callbacks to
 * handlers here and then runs the same refresh path as a generals event: RefreshGenerals picks the
 * selected general, ShowGeneralInfo loads its spine prefab and fills the panels, and
 * UpdateGeneralComboInfo rebuilds the combo stats. Two pieces of state are shared:
 * _curSelectGeneralId, the id the grid highlights, and _curGeneral, the General object most
 * handlers act on. RefreshGenerals, OnGeneralClicked and ShowGeneralInfo keep these two in step.
 * Actions such as level up, skill up, enhance, evolve and rebirth go to the proxy or open dialogs,
 * and the panels update when the matching event arrives.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class GeneralManageMediator : Mediator<GeneralManageView>
{
    /// <summary>
    /// The General shown in the panels, set by ShowGeneralInfo and replaced with a fresh proxy copy
    /// after upgrade, skill and enhance events; it stays null until a general is shown.
    /// </summary>
    private General _curGeneral;
    /// <summary>
    /// Id of the selected general, which UpdateSelectGeneral copies into the grid; an empty value
    /// means nothing is selected and makes UpdateGeneralComboInfo do nothing.
    /// </summary>
    private string _curSelectGeneralId = string.Empty;
    /// <summary>
    /// Resource name of the spine prefab currently loaded, or empty; UnLoadPrefab releases that
    /// resource and then clears the name.
    /// </summary>
    private string _loadedSpineName = String.Empty;

    public GeneralManageMediator()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.GeneralsReceived, OnGeneralsReceived);
        AddListener(EventId.GeneralUpgraded, OnGeneralUpgraded);
        AddListener(EventId.GeneralSkillUpgraded, OnGeneralSkillUpgrade);
        AddListener(EventId.GeneralEnhanceUpdated, OnGeneralEnhance);
        AddListener(EventId.FTEInited, OnFTEInited);
        AddListener(EventId.GeneralUpgradeInfoUpdated, OnGeneralUpgradeInfoUpdated);
        AddListener(EventId.GeneralComposeAnimDone, OnGeneralComposeAnimDone);
        AddListener(EventId.GeneralReBirthSuccess, OnGeneralReBirthSuccess);
        AddListener(EventId.CityReceived, OnCityRefresh);
        AddListener(EventId.EquipmentListUpdated, OnEquipmentListUpdated);

        FTEMask.AddTrigger("GeneralManageViewTglEnhance", View.tglEnhance.gameObject);
    }

    /// <summary>
    /// Pushes the selected id into the grid and reloads it, so the highlight follows
    /// _curSelectGeneralId; callers set the id before calling this.
    /// </summary>
    void UpdateSelectGeneral()
    {
        View.generalGrid.current_select_general_id_ = _curSelectGeneralId;
        View.generalGrid.gridView.ReloadData();
    }

    /// <summary>
    /// When given, param is an object array whose first element is the general id to preselect;
    /// without it the previous selection is kept.
    /// </summary>
    public override void OnOpen(object param)
    {
        if (param != null)
        {
            object[] pms = param as object[];
            string generalId = pms[0] as string;
            _curSelectGeneralId = generalId;
        }

        View.Init();
        // LoadGeneralEnhancement receives AddEnhanceListeners so that the enhance, evolve and
        // item-evolve buttons get their click handlers.
        View.LoadGeneralEnhancement(AddEnhanceListeners);
        View.generalGrid.InitGridView(OnGeneralClicked);
        View.generalInfo.levelUpItem.lvlUpHdl = GeneralLevelUpHandler;
        View.generalInfo.levelUpItem.itemGeneralExpUseHdl = ItemGeneralExpUseHandler;
        View.generalSkills.generalSkillList.generalSkillUpHandler = GeneralSkillLevelUpHandler;
        View.generalSkills.generalSkillList.InitListView();
        View.enterSkillHandler = GeneralSkillEntered;
        View.generalGrid.displayNew = true;
        View.UpdateCombHandle = UpdateGeneralComboInfo;
        View.ShareGeneralHandler = OnBtnShareClicked;
        View.generalStatus.RebirthClickedHandle = GeneralRebirth;
        // Pushes the preselected id before the first load; OnGeneralsReceived(null) then fills the
        // grid and falls back to the first general if that id is not found.
        UpdateSelectGeneral();
        OnGeneralsReceived(null);
    }

    public override void OnRemove()
    {
        App.ProxyMgr.GeneralProxy.UpdateGenerals();
        base.OnRemove();
    }

    /// <summary>
    /// param is the name of the general whose compose animation ended; that general is looked up by
    /// name and shown with the default fade.
    /// </summary>
    void OnGeneralComposeAnimDone(object param)
    {
        string generalName = (string)param;
        General g = App.ProxyMgr.GeneralProxy.GetGeneralByName(generalName);
        ShowGeneralInfo(g);
    }

    void OnGeneralReBirthSuccess(object param)
    {
        View.PlayRebornEffect();
        var dict = App.ProxyMgr.GeneralProxy.GeneralFinalInfos;
        // Final infos are keyed by general name, not id; a missing entry yields null and the skill
        // panel update is skipped.
        GeneralProxy.GeneralFinalInfo info = dict.ContainsKey(_curGeneral.name) ? dict[_curGeneral.name] : null;
        if(info != null)
        {
            View.generalSkills.SetData(info, _curGeneral);
        }

        UpdateGeneralComboInfo();
    }

    public void OnCityRefresh(object param)
    {
        // City data can arrive before any general is shown, and with a null _curGeneral there is
        // nothing to refresh.
        if (_curGeneral == null)
        {
            return;
        }
        var dict = App.ProxyMgr.GeneralProxy.GeneralFinalInfos;
        GeneralProxy.GeneralFinalInfo info = dict.ContainsKey(_curGeneral.name) ? dict[_curGeneral.name] : null;
        if(info != null)
        {
            View.generalSkills.SetData(info, _curGeneral);
        }
    }

    void OnGeneralUpgradeInfoUpdated(object param)
    {
        RefreshGenerals();
    }

    /// <summary>
    /// Also called directly from OnOpen with null; it rebuilds the grid and the combo info, and the
    /// arena team request is sent only while that team is not ready.
    /// </summary>
    public void OnGeneralsReceived(object param)
    {
        RefreshGenerals();
        UpdateGeneralComboInfo();

        //rq arena team for update combo info
        if (!App.ProxyMgr.ArenaProxy.IsArenaTeamReady())
        {
            App.ProxyMgr.ArenaProxy.RqArenaTeam();
        }
    }
    
    public void OnEquipmentListUpdated(object param)
    {
        View.generalEquipment.RefreshView();
    }

    /// <summary>
    /// Shows the grid and the panels when there are generals, or the empty-state labels when there
    /// are none; each panel anchor follows its tab toggle, so only the active tab's panel is
    /// visible.
    /// </summary>
    void RefreshGenerals()
    {
        var list = App.ProxyMgr.GeneralProxy.GetGeneralListForGeneralHall();

        if (list.Count > 0)
        {
            View.generalGrid.gameObject.SetActive(true);
            View.lblNoGenerals.gameObject.SetActive(false);
            View.lblNoGeneralContent.gameObject.SetActive(false);

            View.generalGrid.needUpgradeFlag = true;
            View.generalGrid.SetData(list);
            View.generalInfoAnchor.SetActive(View.tglInfo.value);
            View.generalSkillsAnchor.SetActive(View.tglSkill.value);
            View.generalEnhancementAnchor.SetActive(View.tglEnhance.value);
            View.generalComboAnchor.SetActive(View.tglCombo.value);
            View.generalDisplay.SetActive(true);
            View.gnrMgrSwapButtons.SetActive(true);

            // Keeps the stored selection if the proxy still returns a general for it, otherwise
            // selects the first in the list; for example, if the selected general is gone and the
            // list is [A, B], A becomes selected. Both paths show the general without fade.
            General g = App.ProxyMgr.GeneralProxy.GetGeneral(_curSelectGeneralId);
            if (g != null)
            {
                ShowGeneralInfo(g, false);
                _curSelectGeneralId = g.id;
                UpdateSelectGeneral();
            }
            else
            {
                if (list.Count > 0)
                {
                    ShowGeneralInfo(list[0], false);
                    _curSelectGeneralId = list[0].id;
                    UpdateSelectGeneral();
                }
            }
        }
        else
        {
            // With no generals the selection is cleared, so the grid highlight and
            // UpdateGeneralComboInfo both see an empty id.
            _curSelectGeneralId = string.Empty;
            UpdateSelectGeneral();
            View.generalGrid.gameObject.SetActive(false);
            View.lblNoGenerals.gameObject.SetActive(true);
            View.lblNoGeneralContent.gameObject.SetActive(true);
            View.generalInfoAnchor.SetActive(false);
            View.generalSkillsAnchor.SetActive(false);
            View.generalEnhancementAnchor.SetActive(false);
            View.generalComboAnchor.SetActive(false);
            View.generalDisplay.SetActive(false);
            View.gnrMgrSwapButtons.SetActive(false);
        }
    }

    /// <summary>
    /// Compares the level before and after reloading the general; effects play only when the level
    /// rose, e.g. from 10 to 12, while an exp gain with no new level refreshes the panels and plays
    /// only the sound.
    /// </summary>
    public void OnGeneralUpgraded(object param)
    {
        int prevGeneralLevel = _curGeneral.level;
        // The proxy list holds the updated object, so _curGeneral is replaced by an id lookup
        // before any panel reads it.
        _curGeneral = App.ProxyMgr.GeneralProxy.GeneralList.generalList.Find((General g) => { return g.id == _curGeneral.id; });
        int nextGeneralLevel = _curGeneral.level;

        View.generalGrid.UpdateGeneral(_curGeneral);

        var dict = App.ProxyMgr.GeneralProxy.GeneralFinalInfos;
        GeneralProxy.GeneralFinalInfo info = dict.ContainsKey(_curGeneral.name) ?dict[_curGeneral.name] : null;
        App.SoundMgr.Play("se_other_instant");
        View.generalInfo.AfterUpgraded(_curGeneral, info, App.ProxyMgr.GeneralProxy.MaxGeneralLevel, (nextGeneralLevel > prevGeneralLevel));
        View.generalSkills.SetData(info, _curGeneral);
        View.generalEnhancement.SetData(_curGeneral, info);

        if (nextGeneralLevel > prevGeneralLevel)
        {
            View.PlayLevelUpEffect();
            View.generalInfo.PlayLevelUpEffect();
        }

        // The header label is set here because this path does not go through ShowGeneralInfo.
        View.lblGeneralLevel.text = DI18n.T("common.level") + " " +_curGeneral.level;

        // Only grid items present in activeItems are refreshed directly.
        if (View.generalGrid.activeItems.ContainsKey(_curGeneral.id))
        {
            View.generalGrid.activeItems[_curGeneral.id].RefreshGeneral(_curGeneral);
        }

        UpdateGeneralComboInfo();
    }
    
    /// <summary>
    /// Reloads _curGeneral by id so the skill panel and the grid item show the new skill levels.
    /// </summary>
    public void OnGeneralSkillUpgrade(object param)
    {
        _curGeneral = App.ProxyMgr.GeneralProxy.GetGeneral(_curGeneral.id);
        var dict = App.ProxyMgr.GeneralProxy.GeneralFinalInfos;
        GeneralProxy.GeneralFinalInfo info = dict.ContainsKey(_curGeneral.name) ? dict[_curGeneral.name] : null;

        if (info != null)
        {
            View.generalSkills.SetData(info, _curGeneral);
        }

        if (View.generalGrid.activeItems.ContainsKey(_curGeneral.id))
        {
            View.generalGrid.activeItems[_curGeneral.id].RefreshGeneral(_curGeneral);
        }
    }

    /// <summary>
    /// Records the general with AddOwnedGenerals, selects it and clears its new badge; combo info
    /// is rebuilt only when the selected id changed, and the info panel fades only when the object
    /// differs from _curGeneral.
    /// </summary>
    public void OnGeneralClicked(General general)
    {
        App.ProxyMgr.GeneralProxy.AddOwnedGenerals(general.id);

        bool bRefreshCombo = false;
        if (!_curSelectGeneralId.Equals(general.id))
        {
            bRefreshCombo = true;
        }
        _curSelectGeneralId = general.id;
        UpdateSelectGeneral();
        ShowGeneralInfo(general, _curGeneral != general);

        if (View.generalGrid.activeItems.ContainsKey(general.id))
        {
            View.generalGrid.activeItems[general.id].SetNew(false);
        }

        if (bRefreshCombo)
        {
            UpdateGeneralComboInfo();
        }
    }

    /// <summary>
    /// Always sets _curGeneral, but only when a final info exists for the name does it swap the
    /// spine avatar and fill the header and every detail panel; fade is passed on to the info
    /// panel.
    /// </summary>
    void ShowGeneralInfo(General general, bool fade = true)
    {
        _curGeneral = general;
        var dict = App.ProxyMgr.GeneralProxy.GeneralFinalInfos;
        GeneralProxy.GeneralFinalInfo generalFinalInfo = dict.ContainsKey(general.name) ? dict[general.name] : null;

        if (generalFinalInfo != null)
        {
            // The old avatar is destroyed and its resource released before the new load, so
            // _curGeneral's avatar is the only spine name tracked.
            Utils.DestroyAllChildren(View.spineRoot);
            View.spineAnimation = null;
            UnLoadPrefab();

            string prefabName = "Spine_" + generalFinalInfo.avatar;

            // The load finishes in a callback: a null result falls back to a static sprite named
            // from the avatar, and otherwise the skeleton is stored on the view and its animation
            // state set.
            Utils.AddPrefab(this, prefabName, View.spineRoot, Vector3.zero, (spine) =>
            {
                if (spine == null)
                {
                    View.texGeneral.spriteName = "gnr_tex_" + generalFinalInfo.avatar;
                    View.texGeneral.gameObject.SetActive(true);
                }
                else
                {
                    View.texGeneral.gameObject.SetActive(false);
                    // Recorded only on a successful load, so UnLoadPrefab has nothing to release
                    // after a failed one.
                    _loadedSpineName = prefabName;
                    View.spineAnimation = spine.GetComponentInChildren<SkeletonAnimation>();
                    View.SetGeneralAnimationState();
                }
            });

            View.sprGeneralQuality.spriteName = "general_quality" + generalFinalInfo.quality;
            View.sprGeneralScore.spriteName = "general_score" + generalFinalInfo.score;
            // Quality is treated as one-based against a zero-based color array, e.g. quality 3
            // uses qualityColors[2].
            View.lblGeneralName.color = View.qualityColors[generalFinalInfo.quality - 1];
            View.lblGeneralName.text = DI18n.T("general." + general.name + ".name");
            View.lblGeneralName.GetComponent<GUIAnchor>().SetDirty();
            View.lblGeneralLevel.text = DI18n.T("common.level") + " " + general.level;
            View.lblGeneralLevel.GetComponent<GUIAnchor>().SetDirty();
            View.recTroop.spriteName = "icon_" + generalFinalInfo.recommendedTroop;
            View.ShowStars(general.evolveTimes, false);

            View.generalInfo.SetData(general, generalFinalInfo, App.ProxyMgr.GeneralProxy.MaxGeneralLevel, fade);
            View.generalSkills.SetData(generalFinalInfo, _curGeneral);
            View.generalEnhancement.SetData(general, generalFinalInfo);
            View.generalEquipment.SetData(general, generalFinalInfo);
        }
    }

    /// <summary>
    /// Levels up only while the player's level is above the general's, so with player and general
    /// both at 20 the limit dialog opens instead; times is passed to the proxy as the count.
    /// </summary>
    public void GeneralLevelUpHandler(int times)
    {
        General g = App.ProxyMgr.GeneralProxy.GetGeneral(_curGeneral.id);
        if ((long)App.ProxyMgr.PlayerProxy.player.level > g.level)
        {
            App.ProxyMgr.GeneralProxy.UpgradeGeneralUnit(_curGeneral.id, times);
        }
        else
        {
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, DI18n.T("popup.general_level.limit"));
        }
    }

    public void ItemGeneralExpUseHandler()
    {
        // Opens the resource-use dialog for general exp items; Item2 is -1 here, as in
        // ItemEnolveUse.
        Tupple<PlayerItemType, int> param = new Tupple<PlayerItemType, int>();
        param.Item1 = PlayerItemType.ITEM_TYPE_GENERAL_EXP;
        param.Item2 = -1;
        App.GUIMgr.OpenDialog(GUIDialogId.ResourceUse, param);
    }

    /// <summary>
    /// Requests one level for the clicked skill, keyed by its skill index.
    /// </summary>
    public void GeneralSkillLevelUpHandler(GeneralSkillItem item)
    {
        Dictionary<uint, uint> skillInfo = new Dictionary<uint, uint>();
        skillInfo.Add((uint)item.skillIndex, 1);

        App.ProxyMgr.GeneralProxy.UpgradeGeneralSkill(_curGeneral.id, skillInfo);
    }

    void GeneralSkillEntered()
    {
        if (_curGeneral != null)
        {
            // Gets the newly unlocked skills for the current general to play their unlock effects;
            // a null list means there is nothing to play.
            List<uint> list = App.ProxyMgr.GeneralProxy.GetUnlockedSkillsAndRemove(_curGeneral.id);

            if (list == null)
                return;

            View.generalSkills.PlayUnlockEffect(list);
        }
    }

    /// <summary>
    /// Registers buttons as FTE triggers; the skill trigger uses the first skill item and the
    /// equipment trigger the slot at index 3.
    /// </summary>
    void OnFTEInited(object param)
    {
        FTEMask.AddTrigger("UpgradeGeneralButton", View.generalInfo.levelUpItem.btnLevelUp.gameObject);
        FTEMask.AddTrigger("GeneralEnhanceButton", View.generalEnhancement.btnEnhance.gameObject);
        FTEMask.AddTrigger("UpgradeSkillButton", View.generalSkills.generalSkillList.GetItem(0).btnLevelup.gameObject);
        FTEMask.AddTrigger("EquipmentSlotButton", View.generalEquipment.slots[3].gameObject);
        FTEMask.AddTrigger("GeneralManageViewTglEnhance", View.tglEnhance.gameObject);
    }

    void OnDestroy()
    {
        UnLoadPrefab();
    }

    /// <summary>
    /// Releases the tracked spine resource if there is one and then clears the name, so a second
    /// call does nothing.
    /// </summary>
    void UnLoadPrefab()
    {
        if (!String.IsNullOrEmpty(_loadedSpineName))
        {
            App.ResMgr.Unload(_loadedSpineName, typeof(GameObject));
        }
        _loadedSpineName = String.Empty;
    }

    void AddEnhanceListeners()
    {
        UIEventListener.Get(View.generalEnhancement.btnEnhance.gameObject).onClick += Enhance;
        UIEventListener.Get(View.generalEnhancement.btnEvolve.gameObject).onClick += Evolve;
        UIEventListener.Get(View.generalEnhancement.btnUseItemEvolve.gameObject).onClick += ItemEnolveUse;
    }

    void Enhance(GameObject go)
    {
        App.ProxyMgr.GeneralProxy.EnhanceGeneral(_curGeneral.id);
    }

    /// <summary>
    /// Evolution runs only after the player confirms; the lambda reads _curGeneral at confirm time,
    /// not at click time.
    /// </summary>
    void Evolve(GameObject go)
    {
        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("popup.evolve.confirmation"), 
            () =>{
                App.ProxyMgr.GeneralProxy.EvolveGeneral(_curGeneral.id);
                }));
    }

    void ItemEnolveUse(GameObject go)
    {
        Tupple<PlayerItemType, int> param = new Tupple<PlayerItemType, int>();
        param.Item1 = PlayerItemType.ITEM_TYPE_GENERAL_GROWTH_POINT;
        param.Item2 = -1;
        App.GUIMgr.OpenDialog(GUIDialogId.ResourceUse, param);
    }

    /// <summary>
    /// Handles both enhance and evolve results: if evolveTimes went up, e.g. from 2 to 3, the
    /// evolve effect, evolve sound and animated stars play, otherwise the enhance effect and the
    /// instant sound play.
    /// </summary>
    public void OnGeneralEnhance(object param)
    {
        int prevLvl = _curGeneral.evolveTimes;
        _curGeneral = App.ProxyMgr.GeneralProxy.GetGeneral(_curGeneral.id);
        View.generalGrid.UpdateGeneral(_curGeneral);
        var dict = App.ProxyMgr.GeneralProxy.GeneralFinalInfos;
        GeneralProxy.GeneralFinalInfo info = dict.ContainsKey(_curGeneral.name) ? dict[_curGeneral.name] : null;

        View.generalEnhancement.SetData(_curGeneral, info);

        View.generalInfo.AfterUpgraded(_curGeneral, info, App.ProxyMgr.GeneralProxy.MaxGeneralLevel);
        View.generalSkills.SetData(info, _curGeneral);
        if (View.generalGrid.activeItems.ContainsKey(_curGeneral.id))
        {
            View.generalGrid.activeItems[_curGeneral.id].RefreshGeneral(_curGeneral);
        }
        if (prevLvl < _curGeneral.evolveTimes)
        {
            View.PlayEvolveEffect(_curGeneral.evolveTimes);
            App.SoundMgr.Play("se_other_evolve");
            View.ShowStars(_curGeneral.evolveTimes, true);
        }
        else
        {
            View.PlayEnhanceEffect();
            App.SoundMgr.Play("se_other_instant");
        }

        UpdateGeneralComboInfo();
    }

    void GeneralRebirth()
    {
        if (_curGeneral == null)
        {
            return;
        }

        // The reborn info names a base general, and the team and rebornable checks below use that
        // name rather than _curGeneral.
        GeneralProxy.RebornInfo info = App.ProxyMgr.GeneralProxy.GetRebornCompensation(_curGeneral.name);

        General baseGen = App.ProxyMgr.GeneralProxy.GetGeneralByName(info.generalName);

        // The checks run in order, team membership first and then rebornable; failing either shows
        // a toaster and stops.
        if (App.ProxyMgr.MarchTeamProxy.IsGeneralInTeam(baseGen))
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("dialog.general.reborn.misscondition2"));
            return;
        }

        if (!App.ProxyMgr.GeneralProxy.Rebornable(info.generalName))
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("dialog.general.reborn.misscondition1"));
            return;
        }

        // For an arena member that can be reborn, confirming first removes it from the arena team
        // and then opens the rebirth dialog.
        if (App.ProxyMgr.ArenaProxy.IsGeneralInArenaTeam(_curGeneral.name))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, 
                    new Tupple<string, string, Action>(DI18n.T("popup.off_squad_and_reborn"),
                        DI18n.T("button.off_squad_and_reborn"), 
                        () => {
                            App.ProxyMgr.ArenaProxy.RemoveAndSaveArenaTeamForRebirth(_curGeneral.name);
                            App.GUIMgr.OpenDialog(GUIDialogId.GeneralReBirth, info);
                        }));

            return;
        }

        App.GUIMgr.OpenDialog(GUIDialogId.GeneralReBirth, info);
    }

    /// <summary>
    /// Rebuilds combo info for the selected id, not for _curGeneral; if no general matches, an
    /// empty combo list and empty stat dictionaries are shown, and an empty id skips the update
    /// entirely.
    /// </summary>
    void UpdateGeneralComboInfo()
    {
        if (!string.IsNullOrEmpty(_curSelectGeneralId))
        {
            General g = App.ProxyMgr.GeneralProxy.GetGeneral(_curSelectGeneralId);
            List<GeneralProxy.GeneralCombInfo> list = new List<GeneralProxy.GeneralCombInfo>();
            if (g != null)
            {
                list = App.ProxyMgr.GeneralProxy.GetGeneralComboByName(g.name);
            }
            GeneralProxy.GeneralFinalInfo info = App.ProxyMgr.GeneralProxy.GetGeneralFinalInfo(g != null ? g.name : string.Empty);

            Dictionary<string, int> statusValue = new Dictionary<string, int>();
            Dictionary<string, double> statusRatio = new Dictionary<string, double>();
            if (info != null)
            {
                statusValue = info.CreatGeneralStatusValueDic(g, true);
                statusRatio = info.CreatGeneralStatusRatioDic(g, true);
            }

            View.UpdateComboInfo(list, statusValue, statusRatio);
        }
    }

    /// <summary>
    /// Shares the current general through the chat share dialog, with its id as shareId and its
    /// name as the description.
    /// </summary>
    void OnBtnShareClicked()
    {
        ChatShareInfo shareInfo = new ChatShareInfo();
        shareInfo.shareId = _curGeneral.id;
        shareInfo.shareDesc = _curGeneral.name;
        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_GENERAL_DETAIL, shareInfo));
    }
}
