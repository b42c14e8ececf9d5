/*
 * Shows the player's buildings in a scrollable grid, with one tab for the main city and one for
 * outer cities, plus the controls for the auto-build timer. Init caches the proxies, wires the
 * grid's four handlers and starts a coroutine, and it must run before SetData. SetData, or a tab
 * click, picks which view is visible and calls RefreshData. RefreshData filters cityProxy.bdlist
 * into the list for the active tab, sorts it with CompareBuilding and reloads the grid. Grid cells
 * are BuildingListItem clones that are pooled and reused, and the SlowUpdate coroutine keeps their
 * progress bars current until Dispose stops it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuildingListDialog : GUIDialog
{
    public Action<bool> CallbackSwitchCity = null;
    /// <summary>
    /// These callbacks are copied into each BuildingListItem only when getItemHandler first clones
    /// it, so they must be set before the grid first asks for items. Later changes do not reach
    /// items that already exist.
    /// </summary>
    public UIEventListener.VoidDelegate CallbackJump = null;
    public UIEventListener.VoidDelegate CallbackBuild = null;
    public UIEventListener.VoidDelegate CallbackAccelerate = null;
    public UIEventListener.VoidDelegate CallbackFreeSpeedUp = null;
    public UIEventListener.VoidDelegate CallbackCreateOuterCity = null;

    public UILabel lableTitle = null;
    public UIToggle toggleMainCity = null;
    public UIToggle toggleOuterCity = null;
    public UIButton buttonCreateOuterCity = null;
    public UILabel labelOuterCityLocked = null;
    public GameObject auto_build_root_ = null;
    public UILabel lable_auto_build_left_time_ = null;
    public UILabel lable_auto_build_text_ = null;
    public UIButton button_auto_build_ = null;

    public UIButton button_toggle_fake_open_buy_auto_build_ = null;

    /// <summary>
    /// 开关。
    /// </summary>
    public GameObject auto_build_switch_ = null;
    private UIPlayTween auto_build_switch_tween_ = null;
    public UISprite auto_build_switch_sprite_ = null;

    public UILabel lable_auto_build_switch_on_ = null;
    public UILabel lable_auto_build_switch_off_ = null;

    public BuildingListItem itemTemplate = null;
    public GridView gridView = null;

    /// <summary>
    /// A single WaitForSeconds instance is reused on every SlowUpdate pass, so the coroutine ticks
    /// every half second without creating a new yield object each time.
    /// </summary>
    readonly UnityEngine.WaitForSeconds DELAY = new UnityEngine.WaitForSeconds(0.5f);

    /// <summary>
    /// Chooses the tab. All grid handlers read this flag at call time, so after it changes the grid
    /// only matches once RefreshData reloads it.
    /// </summary>
    bool isMainCity = true;
    int outerCityCount = 0;

    CityProxy cityProxy = null;

    JobProxy jobProxy = null;

    RequirementProxy requireProxy = null;

    OuterCityProxy outerCityProxy = null;

    IEnumerator slowUpdateRoutine = null;

    /// <summary>
    /// Holds hidden cells handed back by the grid, which are reused before the template is cloned
    /// again.
    /// </summary>
    Queue<BuildingListItem> mItemPool = new Queue<BuildingListItem>();

    /// <summary>
    /// Holds every item ever cloned, whether active or pooled. SlowUpdate walks this list and skips
    /// the inactive ones.
    /// </summary>
    List<BuildingListItem> itemList = new List<BuildingListItem>();

    /// <summary>
    /// Filtered and sorted snapshots of cityProxy.bdlist. RefreshData rebuilds only the list for
    /// the current tab.
    /// </summary>
    List<proto_structs.Building> mainCityBuildingList = new List<proto_structs.Building>();
    List<proto_structs.Building> outerCityBuildingList = new List<proto_structs.Building>();

    /// <summary>
    /// Shows the auto-build switch as on or off: it plays the tween forward or back, shows only the
    /// matching label and uses the grey thumb sprite when off. Only the tween is null-checked,
    /// because it is fetched with GetComponent in Init.
    /// </summary>
    private void SetSwitcher(bool state)
    {
        if (auto_build_switch_tween_ != null)
        {
            auto_build_switch_tween_.Play(state);
        }

        lable_auto_build_switch_on_.gameObject.SetActive(state);
        lable_auto_build_switch_off_.gameObject.SetActive(!state);
        if (state) {
            auto_build_switch_sprite_.spriteName = "com_slider_thumb";
        }else {
            auto_build_switch_sprite_.spriteName = "com_slider_thumb_grey";
        }
    }

    /// <summary>
    /// Caches the proxies, sets the texts and listeners, wires the grid handlers, picks the first
    /// tab and starts SlowUpdate. The visible content is built later by SetData.
    /// </summary>
    public void Init()
    {
        cityProxy = App.ProxyMgr.CityProxy;
        jobProxy = App.ProxyMgr.JobProxy;
        requireProxy = App.ProxyMgr.RequirementProxy;
        outerCityProxy = App.ProxyMgr.OuterCityProxy;

        lableTitle.text = DI18n.T("dialog.joblist.building.title");

        toggleMainCity.GetComponentInChildren<UILabel>().text = DI18n.T("dialog.joblist.building.city");
        toggleOuterCity.GetComponentInChildren<UILabel>().text = DI18n.T("dialog.joblist.building.outpost");

        UIEventListener.Get(toggleMainCity.gameObject).onClick = OnMainCityClick;
        UIEventListener.Get(toggleOuterCity.gameObject).onClick = OnOuterCityClick;
        UIEventListener.Get(buttonCreateOuterCity.gameObject).onClick = OnCreateOuterCity;

        lable_auto_build_text_.text = DI18n.T("button.auto_build.name");

        lable_auto_build_switch_on_.text = DI18n.T("button.auto_build.continuous_start");
        lable_auto_build_switch_off_.text = DI18n.T("button.auto_build.continuous_stop");

        auto_build_switch_tween_ = auto_build_switch_.GetComponent<UIPlayTween>();

        UIEventListener.Get(button_auto_build_.gameObject).onClick = delegate(GameObject go)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.ItemConsumeDialog, "auto_building", null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        };

        // The cached status flag is flipped right after the request is sent, so the switch moves
        // at once without waiting for the server's reply.
        UIEventListener.Get(auto_build_switch_.gameObject).onClick = delegate(GameObject go)
        {
            proto_structs.RpAutobuildingStatus status = App.ProxyMgr.CityProxy.rp_auto_building_status_;
            if (status.enabled)
            {
                App.ProxyMgr.CityProxy.RequestAutoBuilding(false);
                App.ProxyMgr.CityProxy.rp_auto_building_status_.enabled = false;
                SetSwitcher(false);
            }else
            {
                App.ProxyMgr.CityProxy.RequestAutoBuilding(true);
                App.ProxyMgr.CityProxy.rp_auto_building_status_.enabled = true;
                SetSwitcher(true);
            }
        };

        UIEventListener.Get(button_toggle_fake_open_buy_auto_build_.gameObject).onClick = delegate(GameObject go)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.ItemConsumeDialog, "auto_building", null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        };

        // The template stays hidden. Clones inherit its inactive state until getItemHandler
        // activates them.
        itemTemplate.gameObject.SetActive(false);

        gridView.getItemCountHandler = () =>
        {
            return isMainCity ? mainCityBuildingList.Count : outerCityBuildingList.Count;
        };

        // Reuses a pooled item when one exists. Only fresh clones get Init, the callbacks and an
        // entry in itemList, because pooled items already have all three.
        gridView.getItemHandler = (row, col) =>
        {
            BuildingListItem item = null;
            if (mItemPool.Count > 0)
            {
                item = mItemPool.Dequeue();
            }
            else
            {
                GameObject go = GameObject.Instantiate(itemTemplate.gameObject) as GameObject;

                item = go.GetComponent<BuildingListItem>();
                item.Init();
                item.CallbackJump = CallbackJump;
                item.CallbackBuild = CallbackBuild;
                item.CallbackAccelerate = CallbackAccelerate;
                item.CallbackFreeSpeedUp = CallbackFreeSpeedUp;

                itemList.Add(item);
            }
            item.gameObject.SetActive(true);

            return item.gameObject;
        };

        // Cells scrolled out of view are hidden and queued for reuse instead of being destroyed.
        gridView.returnItemHandler = (go, row, col) =>
        {
            go.SetActive(false);

            BuildingListItem item = go.GetComponent<BuildingListItem>();
            mItemPool.Enqueue(item);
        };

        // Turns the cell position into a list index with RowColToIndex. The index stays valid only
        // while it is below the count that getItemCountHandler returned for the same tab.
        gridView.updateItemDataHandler = (go, row, col) =>
        {
            int index = gridView.RowColToIndex(row, col);

            BuildingListItem item = go.GetComponent<BuildingListItem>();
            proto_structs.Building info = isMainCity ? mainCityBuildingList[index] : outerCityBuildingList[index];

            item.SetData(info, isMainCity);
        };

        // 如果有主城建造,显示主城。 否则如果有郊区显示郊区
        isMainCity = jobProxy.HasMainCityBJ || !jobProxy.HasSatelliteCBJ;

        // The main tab is chosen unless only the outer cities have a job. For example, no
        // main-city job plus an outer-city job gives false here. Only the toggle colours are set
        // now; SetData sets the toggle values.
        if (isMainCity)
        {
            Utils.SetToggleColor("tglMainCity", new UIToggle[] { toggleMainCity, toggleOuterCity });
        }else
        {
            Utils.SetToggleColor("tglOuterCity", new UIToggle[] { toggleMainCity, toggleOuterCity });
        }

        slowUpdateRoutine = SlowUpdate();
        StartCoroutine(slowUpdateRoutine);
    }


    /// <summary>
    /// Redraws the auto-build time label and the switch from the cached status, and returns early
    /// while no status has arrived.
    /// </summary>
    public void UpdateAutoBuildInfo() {
        var autobuildstatus = App.ProxyMgr.CityProxy.rp_auto_building_status_;
        if (autobuildstatus == null) {
            return;
        }

        // 购买开启无限时长的 自动建造 按钮。
        button_toggle_fake_open_buy_auto_build_.gameObject.SetActive(!autobuildstatus.enabled && !(autobuildstatus.leftTime > 0));


        if (autobuildstatus.enabled) {
            // While enabled, the time left is enabledTime plus leftTime minus the server time. For
            // example, 1000 + 600 - 1300 gives 300 seconds. At zero or below, the label is cleared
            // and the switch is drawn off, but status.enabled itself is not changed.
            var time = (int)(autobuildstatus.enabledTime + autobuildstatus.leftTime - (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime);
            if (time <= 0) {
                lable_auto_build_left_time_.text = string.Empty;
                SetSwitcher(false);
            }else {
                lable_auto_build_left_time_.text = DI18n.T("dialog.auto_build.time", new Dictionary<string, object>() { { "remaining_time", TimeFormatter.FormatH2M2S2Trim(time) } });
                SetSwitcher(true);
            }
          
        }else {
            SetSwitcher(false);
            // While disabled, leftTime is shown as stored, because the timer is not running.
            if (autobuildstatus.leftTime > 0) {
                lable_auto_build_left_time_.text = DI18n.T("dialog.auto_build.time", new Dictionary<string, object>() { { "remaining_time", TimeFormatter.FormatH2M2S2Trim( (int)autobuildstatus.leftTime)} });
            }else {
                lable_auto_build_left_time_.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Applies isMainCity to the toggles and chooses what the tab shows. The main tab always shows
    /// the grid. The outer tab shows the grid if an outer city exists, the create button if none
    /// exists but one can be unlocked, and the locked label otherwise.
    /// </summary>
    public void SetData()
    {
        toggleMainCity.value = isMainCity;
        toggleOuterCity.value = !isMainCity;

        bool hasOuterCity = outerCityProxy.HasOuterCity();
        bool canUnlockOuterCity = outerCityProxy.CanUnlockOuterCity();
        gridView.gameObject.SetActive(isMainCity || hasOuterCity);
        buttonCreateOuterCity.gameObject.SetActive(!isMainCity && !hasOuterCity && canUnlockOuterCity);
        buttonCreateOuterCity.GetComponentInChildren<UILabel>().text = DI18n.T("dialog.secondary_city.title");
        labelOuterCityLocked.gameObject.SetActive(!isMainCity && !hasOuterCity && !canUnlockOuterCity);
        // The unlock level comes from the "secondary_city1" function_unlock row. It is written
        // into the text even when the label stays hidden.
        int playerLevel = GDSKit.function_unlock.GetInstance("secondary_city1").player_level;
        labelOuterCityLocked.text = DI18n.T("dialog.secondary_city.unlock", new Dictionary<string, object> { { "player_level", playerLevel } });

        // The list is rebuilt only when the grid is shown, so the create and locked views skip the
        // filtering and sorting.
        if (gridView.gameObject.activeSelf)
        {
            RefreshData();
        }
    }

    /// <summary>
    /// Stops SlowUpdate. The field is nulled, so a second call does nothing.
    /// </summary>
    public void Dispose()
    {
        if (slowUpdateRoutine != null)
        {
            StopCoroutine(slowUpdateRoutine);
            slowUpdateRoutine = null;
        }
    }

    /// <summary>
    /// Rebuilds only the active tab's list. The main city keeps unlocked slots whose building name
    /// is not an outer-city building. The outer cities keep buildings selected by OuterCityFilter.
    /// The list is then sorted, the grid is reloaded and the scroll position is reset, so every
    /// refresh scrolls back to the start.
    /// </summary>
    public void RefreshData()
    {
        if (isMainCity)
        {
            mainCityBuildingList.Clear();

            foreach (KeyValuePair<uint, proto_structs.Building> item in cityProxy.bdlist)
            {
                proto_structs.Building info = item.Value;

                if (App.ProxyMgr.CityProxy.GetBuildingStatus(info.slot) != CityProxy.BuildingLockStatus.UNLOCKED)
                {
                    continue;
                }

                if (!MainCityFilter(info))
                {
                    continue;
                }

                mainCityBuildingList.Add(info);
            }
            mainCityBuildingList.Sort(CompareBuilding);
        }
        else
        {
            outerCityBuildingList.Clear();
            outerCityCount = outerCityProxy.GetOuterCityCount();

            foreach (KeyValuePair<uint, proto_structs.Building> item in cityProxy.bdlist)
            {
                proto_structs.Building info = item.Value;
                if (!OuterCityFilter(info))
                {
                    continue;
                }
                outerCityBuildingList.Add(info);
            }

            outerCityBuildingList.Sort(CompareBuilding);
        }

        gridView.ReloadData();
        gridView.ResetPosition();
    }
    /// <summary>
    /// Only sets the flag. The caller must call SetData for the view to follow.
    /// </summary>
    public void SetMenuStatus(BuildingListMenuStatus status)
    {
        // Any status other than MainCity selects the outer-city tab.
        if (status == BuildingListMenuStatus.MainCity)
        {
            isMainCity = true;
        }
        else
        {
            isMainCity = false;
        }
    }

    /// <summary>
    /// Filters by building name through IsBuildNameInOuterCity, while OuterCityFilter filters by
    /// slot.
    /// </summary>
    private bool MainCityFilter(proto_structs.Building buildingInfo)
    {
        if (outerCityProxy.IsBuildNameInOuterCity(buildingInfo.name))
        {
            return false;
        }
        return true;
    }

    private bool OuterCityFilter(proto_structs.Building buildingInfo)
    {
        // 不是郊区建筑, 过滤掉
        if (!outerCityProxy.IsSlotInOuterCityByType(buildingInfo.slot))
        {
            return false;
        }

        int cityIndex = outerCityProxy.SlotIDToCityIndex(buildingInfo.slot);
        OuterCityProxy.OuterCityState cityState = outerCityProxy.GetOuterCityState(cityIndex);

        // 所属郊区显示未创建, 过滤掉
        if (cityState != OuterCityProxy.OuterCityState.Created)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Colours the toggles first, then switches the flag and rebuilds through SetData.
    /// OnOuterCityClick mirrors this for the other tab.
    /// </summary>
    private void OnMainCityClick(GameObject go)
    {
        Utils.SetToggleColor("tglMainCity", new UIToggle[] { toggleMainCity, toggleOuterCity });

        isMainCity = true;
        SetData();
    }
    private void OnOuterCityClick(GameObject go)
    {
        Utils.SetToggleColor("tglOuterCity", new UIToggle[] { toggleMainCity, toggleOuterCity });

        isMainCity = false;
        SetData();
    }
    private void OnCreateOuterCity(GameObject go)
    {
        CallbackCreateOuterCity.Invoke(go);
    }

    /// <summary>
    /// Runs every half second over the visible items. If any item's job has finished, the whole
    /// list is rebuilt and the pass ends, because the reload can rebind the remaining items to
    /// other buildings. Otherwise each visible item's progress is updated.
    /// </summary>
    IEnumerator SlowUpdate()
    {
        while (true)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                BuildingListItem item = itemList[i];
                if (item.gameObject.activeSelf)
                {
                    JobVO jobVO = jobProxy.GetJobBySlotId(item.BuildingInfo.slot);
                    if (jobVO != null && jobVO.HasFinish)
                    {
                        RefreshData();
                        break;
                    }

                    item.UpdateProgress();
                }
            }
            yield return DELAY;
        }
    }

    /// <summary>
    /// Orders the buildings by these keys in turn: having a building job, the earlier job start
    /// when both have one, the requirement check result, the CheckAllianceBuilding result, lower
    /// level, lower outer-city index, and finally the name through string.Compare. Both requirement
    /// checks run on every comparison, even when an earlier key already decides the order.
    /// </summary>
    private int CompareBuilding(proto_structs.Building infoA, proto_structs.Building infoB)
    {
        // 前置条件
        RequirementProxy.CheckResult resultA = requireProxy.CheckBuildingReq(infoA.name, BuildingListUtil.GetNextLevel(infoA.level), infoA.slot);
        RequirementProxy.CheckResult resultB = requireProxy.CheckBuildingReq(infoB.name, BuildingListUtil.GetNextLevel(infoB.level), infoB.slot);
        // 序
        int slotA = outerCityProxy.SlotIDToCityIndex(infoA.slot);
        int slotB = outerCityProxy.SlotIDToCityIndex(infoB.slot);

        bool isAllianceBuildingA = CheckAllianceBuilding(infoA.name);
        bool isAllianceBuildingB = CheckAllianceBuilding(infoB.name);

        int compareResult = 0;

        // 建造/升级 > 无
        bool hasJobA = cityProxy.IsInBuilding(infoA.slot);
        bool hasJobB = cityProxy.IsInBuilding(infoB.slot);
        compareResult = BuildingListUtil.CompareBool(hasJobA, hasJobB);
        if (compareResult != 0)
        {
            return compareResult;
        }

        // 比较升级剩余时间
        if (hasJobA && hasJobB)
        {
            JobVO jobA = cityProxy.GetBuildingJob(infoA.slot);
            JobVO jobB = cityProxy.GetBuildingJob(infoB.slot);
            // A job's start is EndTime minus Duration, and the earlier start sorts first. For
            // example, A ends at 5000 after 1200 and starts at 3800, while B ends at 4500 after
            // 300 and starts at 4200, so the result is -1.
            ulong startTimeA = jobA.EndTime - jobA.Duration;
            startTimeA = startTimeA < 0 ? 0 : startTimeA;
            ulong startTimeB = jobB.EndTime - jobB.Duration;
            startTimeB = startTimeB < 0 ? 0 : startTimeB;
            if (startTimeA < startTimeB)
            {
                compareResult = -1;
            }
            else if (startTimeA > startTimeB)
            {
                compareResult = 1;
            }
            else
            {
                compareResult = 0;
            }
        }
        if (compareResult != 0)
        {
            return compareResult;
        }

        // 可升级 > 不可升级
        compareResult = BuildingListUtil.CompareBool(resultA.isOk, resultB.isOk);
        if (compareResult != 0)
        {
            return compareResult;
        }

        // 联盟建筑
        compareResult = BuildingListUtil.CompareBool(isAllianceBuildingA, isAllianceBuildingB);
        if (compareResult != 0)
        {
            return compareResult;
        }

        // 等级低 > 等级高
        if (infoA.level != infoB.level)
        {
            // A lower level sorts first. For example, levels 3 and 7 give 3 - 7 = -4, so the level
            // 3 building comes first.
            return (int)(infoA.level - infoB.level);
        }

        // 序小 > 序大
        if (slotA != slotB)
        {
            return slotA - slotB;
        }

        // 名字小 > 名字大
        if (infoA.name != infoB.name)
        {
            return string.Compare(infoA.name, infoB.name);
        }

        return 0;
    }

    /// <summary>
    /// Returns false only for rallypoint or market while the player has no alliance. Every other
    /// building returns true, so this sort key sets only those two unusable buildings apart.
    /// </summary>
    private bool CheckAllianceBuilding(string buildingName)
    {
        // 无联盟,大使馆/联盟建筑不能操作
        if (!App.ProxyMgr.AllianceProxy.HasAlliance() && (buildingName == "rallypoint" || buildingName == "market"))
        {
            return false;
        }

        return true;
    }
}
