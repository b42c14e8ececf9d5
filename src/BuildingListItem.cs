
/*
 * Draws one row of the building list: name, level, next level, outer-city name, requirement rows
 * and one of three button layouts. The layouts cover a building at level 25, a building with a job
 * in progress, and a building that can be built or upgraded. The dialog calls Init once after
 * cloning the row, then SetData each time the row is bound, then UpdateProgress every half second.
 * Button clicks are passed on to callbacks the dialog copied in.
 */
using UnityEngine;

public class BuildingListItem : MonoBehaviour {
    
    public UIEventListener.VoidDelegate CallbackJump = null;
    public UIEventListener.VoidDelegate CallbackBuild = null;
    public UIEventListener.VoidDelegate CallbackAccelerate = null;
    public UIEventListener.VoidDelegate CallbackFreeSpeedUp = null;

    public UILabel labelName = null;
    public UILabel labelLevel = null;
    public UILabel labelLevelNext = null;
    public Transform transLevelNext = null;
    public UILabel labelOuterCity = null;
    public UILabel labelDuration = null;

    public LoadTexture textureIcon = null;

    public UIButton buttonJump = null;
    public UIButton buttonBuild = null;
    public UIButton buttonAccelrate = null;
    public UIButton buttonFreeSpeedUp = null;
    public UIProgressBar progressBuild = null;
    public UILabel labelRemainingTime = null;
    public Transform transRequirementRoot = null;

    /// <summary>
    /// Set by SetData. UpdateProgress and BuildingInfo read it, so both need SetData to have run
    /// first.
    /// </summary>
    proto_structs.Building buildingInfo = null;
    /// <summary>
    /// Holds the config row for the next level, not the current one. The name, icon and build times
    /// all come from it.
    /// </summary>
    GDSKit.city_building buildingData = null;
    CityProxy cityProxy = null;
    JobProxy jobProxy = null;
    RequirementProxy requireProxy = null;

    public void Init()
    {
        cityProxy = App.ProxyMgr.CityProxy;
        jobProxy = App.ProxyMgr.JobProxy;
        requireProxy = App.ProxyMgr.RequirementProxy;

        buttonAccelrate.GetComponentInChildren<UILabel>().text = DI18n.T("button.speedup");
        buttonFreeSpeedUp.GetComponentInChildren<UILabel>().text = DI18n.T("button.free_speedup");

        UIEventListener.Get(buttonJump.gameObject).onClick = OnJumpClick;
        UIEventListener.Get(buttonBuild.gameObject).onClick = OnBuildClick;
        UIEventListener.Get(buttonAccelrate.gameObject).onClick = OnAccelerateClick;
        UIEventListener.Get(buttonFreeSpeedUp.gameObject).onClick = OnFreeSpeedUpClick;
    }
    /// <summary>
    /// Picks the layout from the building's state and fills in the labels. Level 25 is treated as
    /// the cap: the next-level marker is hidden and a disabled upgrade button is shown.
    /// </summary>
    public void SetData(proto_structs.Building buildingInfo, bool isMainCity)
    {
        int nextLevel = BuildingListUtil.GetNextLevel(buildingInfo.level);

        this.buildingInfo = buildingInfo;

        buildingData = GDSKit.city_building.GetInstance(buildingInfo.name, nextLevel);

        labelName.text = DI18n.T("building."+ buildingData.name +".name");

        // The NGUI colour tags paint the "Level" caption and the number in two colours.
        labelLevel.text = string.Format("[c4b596]{0}[-]:[f0c067]{1}[-]",DI18n.T("common.level"), buildingInfo.level);

        if (buildingInfo.level == 25)
        {
            transLevelNext.gameObject.SetActive(false);
        }
        else
        {
            transLevelNext.gameObject.SetActive(true);
            labelLevelNext.text = nextLevel + string.Empty;
        }

        textureIcon.spriteName = "building_icon_" + buildingData.name;

        labelOuterCity.gameObject.SetActive(!isMainCity);
        if (!isMainCity)
        {
            // The outer-city index picks the localisation key. For example, index 2 reads
            // "building.secondarycity_2.name".
            int cityIndex = App.ProxyMgr.OuterCityProxy.SlotIDToCityIndex(buildingInfo.slot);
            labelOuterCity.text = DI18n.T(string.Format("building.secondarycity_{0}.name",cityIndex));
        }

        #region  buttons
        if (buildingInfo.level == 25)
        {
            buttonBuild.gameObject.SetActive(true);
            buttonBuild.isEnabled = false;
            buttonBuild.GetComponentInChildren<UILabel>().text = DI18n.T("button.upgrade");
            buttonAccelrate.gameObject.SetActive(false);
            buttonFreeSpeedUp.gameObject.SetActive(false);
            labelDuration.text = string.Empty;

            transRequirementRoot.gameObject.SetActive(false);
            progressBuild.gameObject.SetActive(false);
        }// building
        else if (cityProxy.IsInBuilding(buildingInfo.slot))
        {
            buttonBuild.gameObject.SetActive(false);

            JobVO jobVO = jobProxy.GetJobBySlotId(buildingInfo.slot);
            // Exactly one of the two speed-up buttons is shown, depending on whether the job
            // already qualifies for a free speed-up.
            buttonAccelrate.gameObject.SetActive(!jobVO.FreeSpeedup);
            buttonFreeSpeedUp.gameObject.SetActive(jobVO.FreeSpeedup);

            labelDuration.text = string.Empty;
            transRequirementRoot.gameObject.SetActive(false);
            progressBuild.gameObject.SetActive(true);

            UpdateProgress();
        }// new build or upgrade
        else
        {
            buttonBuild.gameObject.SetActive(true);
            buttonBuild.isEnabled = true;

            // If the build time fits within the VIP free-job time, the button reads instant build
            // or instant upgrade and no duration is shown. Next level 1 means a new building, so
            // the build wording is used instead of upgrade.
            if (cityProxy.GetBuildingNeedTime(buildingData) <= App.ProxyMgr.VIPProxy.GetJobFreeTime())
            {
                labelDuration.text = string.Empty;
                buttonBuild.GetComponentInChildren<UILabel>().text = nextLevel == 1 ? DI18n.T("button.instant_build") : DI18n.T("button.instant_upgrade");
            }
            else
            {
                labelDuration.text = TimeFormatter.FormatH2M2S2Trim(cityProxy.GetNeedTime(buildingData.need_time));
                buttonBuild.GetComponentInChildren<UILabel>().text = nextLevel == 1 ? DI18n.T("button.build") : DI18n.T("button.upgrade");
            }

            labelDuration.gameObject.SetActive(true);

            buttonAccelrate.gameObject.SetActive(false);
            buttonFreeSpeedUp.gameObject.SetActive(false);
            transRequirementRoot.gameObject.SetActive(true);
            progressBuild.gameObject.SetActive(false);

            RequirementProxy.CheckResult checkResult = requireProxy.CheckBuildingReq(buildingInfo.name, nextLevel, buildingInfo.slot);

            // The build button needs the requirements to pass. Rallypoint and market also need an
            // alliance, which is added on top of this below.
            buttonBuild.isEnabled = checkResult.isOk;

            SetRequirementData(checkResult);

            // 联盟建筑判断
            if (buildingInfo.name == "rallypoint" || buildingInfo.name == "market")
            {
                buttonBuild.isEnabled = buttonBuild.isEnabled && App.ProxyMgr.AllianceProxy.HasAlliance();
            }

        }
        #endregion
    }
    /// <summary>
    /// The bar value is TimeRemain divided by the full need time, so it falls from 1 toward 0 while
    /// the job runs. For example, 300 seconds left of 1200 gives 0.25. Once the job qualifies, the
    /// accelerate button is swapped for the free speed-up button. Nothing happens when the slot has
    /// no job.
    /// </summary>
    public void UpdateProgress()
    {
        if (cityProxy.IsInBuilding(buildingInfo.slot))
        {
            JobVO job = jobProxy.GetJobBySlotId(buildingInfo.slot);

            progressBuild.value = (job.TimeRemain * 1.0f) / cityProxy.GetNeedTime(buildingData.need_time);

            labelRemainingTime.text = TimeFormatter.FormatH2M2S2Trim(job.TimeRemain);

            // 免费加速
            if (buttonAccelrate.gameObject.activeSelf && job.FreeSpeedup)
            {
                buttonFreeSpeedUp.gameObject.SetActive(true);
                buttonAccelrate.gameObject.SetActive(false);
                return;
            }
        }

    }
    public proto_structs.Building BuildingInfo { get { return buildingInfo; } }


    /// <summary>
    /// Fills the existing child views in order, one per dependency, and hides any spare children.
    /// Dependencies beyond the number of children get no view.
    /// </summary>
    void SetRequirementData(RequirementProxy.CheckResult checkResult)
    {
        for (int i = 0; i < transRequirementRoot.childCount; i++)
        {
            Transform trans = transRequirementRoot.GetChild(i);
            RequirementViewItem item = trans.GetComponent<RequirementViewItem>();

            if (i < checkResult.dependencies.Count)
            {
                RequirementProxy.CheckResult.DependencyStatus dependencyStatus = checkResult.dependencies[i];
                item.gameObject.SetActive(true);
                item.SetData(dependencyStatus, false, null);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Each click handler passes the clicked button's GameObject on to the matching callback that
    /// the dialog copied in.
    /// </summary>
    void OnJumpClick(GameObject go)
    {
        CallbackJump.Invoke(go);
    }
    void OnBuildClick(GameObject go)
    {
        CallbackBuild.Invoke(go);
    }
    void OnAccelerateClick(GameObject go)
    {
        CallbackAccelerate.Invoke(go);
    }
    void OnFreeSpeedUpClick(GameObject go)
    {
        CallbackFreeSpeedUp.Invoke(go);
    }

}
