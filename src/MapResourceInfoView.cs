/*
 * Shows the info panel for a resource tile on the world map. SetInfo fills it from a MapResource
 * and its resource_tile config row, and switches between an owned layout (owner name, icon, camp,
 * level, alliance and banner) and an unowned one (gather-speed icon). The caller then pushes live
 * values through SetRemainTime, SetRemainValue, SetCurValue, SetGatherSpeed and SetMarchTime. The
 * alliance banner prefab loads asynchronously in Start, so the flag stored by SetInfo and the
 * loaded component meet in UpdateBannerInfo, whichever arrives last. Clicks on the owner icon,
 * share and bookmark go to optional callbacks set from outside.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapResourceInfoView : GUIView, ICityInfoView {
    public GameObject menuGo;
    public CityInfoMenuItem menuItemTemplate;
    public UILabel lblMarchTime;
    public GameObject marchTimeBg;
    public GUIAnchor marchBgAnchor;
    public UILabel lblCoord;
    public UILabel lblResourceName;
    public UILabel lblRemainValue;
    public UILabel lblFixRemainValue;
    public GameObject objRemainTime;
    public UILabel lblRemainTime;
    public UILabel lblFixRemainTime;
    public UILabel lblPower;
    public GameObject objPower;
    public UILabel lblFixPower;
    public UILabel lblGuildName;
    public GameObject bannerRoot;        //旗帜节点
    /// <summary>
    /// Null until the async load started in Start finishes; while it is null, UpdateBannerInfo
    /// skips applying the flag and OnDestroy skips the unload.
    /// </summary>
    private AllianceBanner bannerComponent;    //旗帜组件
    public UILabel lblPlayerName;
    public UISprite sprPlayerIcon;
    public UISprite sprPlayCampIcon;
    public GameObject objPlayerInfo;
    public UILabel lblPlayerLevel;
    public UISprite sprResourceIcon;
    public UISprite sprResourceTypeIcon;
    public UIProgressBar pgbCurValue;
    public UILabel lblCurValue;
    public GameObject objGatherSpeed;
    public UISprite sprGatherSpeedTypeIcon;
    public UILabel lblFixGatherSpeed;
    public UILabel lblGatherSpeed;
    public TooltipBtn tooltip;
    public GameObject centerObj1;
    public GameObject centerObj2;
    private bool _hasPlayer;
    /// <summary>
    /// Owner id captured by SetInfo and passed to hdlOnPlayerClicked when the owner icon is tapped.
    /// </summary>
    private string _playerId;
    private RelationType _ePlayerType;
    private bool _isInBattle;
    private string _bannerFlag;              //联盟旗帜标识
    /// <summary>
    /// Callbacks assigned from outside; each click handler below does nothing while its callback is
    /// null.
    /// </summary>
    public System.Action<string> hdlOnPlayerClicked;
    public System.Action hdlOnShareCoordClicked;
    public System.Action hdlOnBookMarkClicked;
    void Start()
    {
        // Fixed captions are localized once, and each label's GUIAnchor is marked dirty afterwards
        // because its text, and so its size, has just changed.
        lblFixRemainTime.text = DI18n.T("common.time_left");
        lblFixRemainValue.text = DI18n.T("dialog.collectable_resource");
        lblFixPower.text = DI18n.T("common.team_power");
        lblFixGatherSpeed.text = DI18n.T("dialog.gather_speed");
        tooltip.msg = DI18n.T("hints.resource_tile");
        lblFixRemainTime.GetComponent<GUIAnchor>().SetDirty();
        lblFixRemainValue.GetComponent<GUIAnchor>().SetDirty();
        lblFixPower.GetComponent<GUIAnchor>().SetDirty();
        lblFixGatherSpeed.GetComponent<GUIAnchor>().SetDirty();

        UIEventListener.Get(sprPlayerIcon.gameObject).onClick = OnPlayerClicked;

        // The banner can arrive after SetInfo has already run, so the load callback reapplies the
        // stored flag once the component exists.
        App.ResMgr.LoadAsync<GameObject>(this, "AllianceBanner", (GameObject obj) =>
        {
            GameObject bannerPrefab = Object.Instantiate(obj) as GameObject;
            bannerComponent = bannerPrefab.GetComponent<AllianceBanner>();
            Utils.AddChildAndReset(bannerRoot, bannerPrefab);
            UpdateBannerInfo();
        });
    }

    /// <summary>
    /// 更新联盟旗帜
    /// </summary>
    private void UpdateBannerInfo()
    {
        // Visibility follows the flag alone, so the root is shown even before the component has
        // loaded; the load callback applies the flag later.
        bannerRoot.SetActive(!string.IsNullOrEmpty(_bannerFlag));
        if (bannerComponent == null || string.IsNullOrEmpty(_bannerFlag))
        {
            return;
        }
        bannerComponent.SetFlagStr(_bannerFlag);
    }
    public void SetInfo(string coord, proto_structs.MapResource mapResource, bool hasPlayer, RelationType eType, bool isInBattle, List<CityInfoMenu.CityInfoMenuItemInfo> menuInfos)
    {
        _hasPlayer = hasPlayer;
        _ePlayerType = eType;
        _isInBattle = isInBattle;
        // Config row keyed by the resource type's map key and level; its resource_field_type, not
        // mapResource.resourceType, picks both icons below.
        GDSKit.resource_tile gdsData = GDSKit.resource_tile.GetInstance(MapProxy.getMapResourceKey(mapResource.resourceType), (int)mapResource.resourceLevel);
        lblResourceName.text = DI18n.T(MapProxy.GetMapResourceNameKey(mapResource.resourceType, mapResource.resourceLevel));

        // 隐藏行军时间
        lblMarchTime.gameObject.SetActive(false);

        lblCoord.text = coord;
        sprResourceIcon.spriteName = MapPrefabDef.GetResourceTileIcon((proto_structs.ResourceType)gdsData.resource_field_type);
        // Kept in a local because the unowned branch reuses it for the gather-speed type icon.
        string spriteName = MapPrefabDef.GetResourceTypeIcon((proto_structs.ResourceType)gdsData.resource_field_type);
        sprResourceTypeIcon.spriteName = spriteName;
        SetRemainValue(mapResource.resourceRemain);

        // Owned tiles show the owner block and centerObj1; unowned tiles hide that block and show
        // centerObj2 instead.
        if (_hasPlayer)
        {
            _playerId = mapResource.owner.playerId;
            objPlayerInfo.gameObject.SetActive(true);
            lblPlayerName.text = mapResource.owner.playerName;
            lblPlayerName.GetComponent<GUIAnchor>().SetDirty();
            sprPlayerIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, mapResource.owner.playerIcon);
            sprPlayerIcon.gameObject.SetActive(true);

            // 战盟信息
            sprPlayCampIcon.spriteName = PlayerInfoProxy.GetCampSmallIcon(mapResource.owner.playerCamp);
            sprPlayCampIcon.gameObject.SetActive(true);
            lblPlayerLevel.text = mapResource.owner.playerLevel.ToString();
            lblPlayerLevel.GetComponent<GUIAnchor>().SetDirty();

            lblGuildName.gameObject.SetActive(true);
            lblGuildName.text = AllianceProxy.GetAllianceShowNameText(mapResource.owner.allianceName, mapResource.owner.allianceTag);

            // 战盟旗帜
            _bannerFlag = mapResource.owner.allianceFlag;
            // Called after storing the flag, so an already loaded banner updates now; if the
            // prefab is still loading, the Start callback applies the flag.
            UpdateBannerInfo();

            lblGuildName.GetComponent<GUIAnchor>().SetDirty();

            objPower.SetActive(false);
            // Only the player's own gathering shows the progress bar and remaining time; the bar
            // starts at 0.5 until SetCurValue sets the real ratio.
            if (eType == RelationType.my)
            {
                // 玩家自己的采集
                pgbCurValue.gameObject.SetActive(true);
                objRemainTime.SetActive(true);
                pgbCurValue.value = 0.5f;
            }
            else
            {
                objRemainTime.SetActive(false);
                pgbCurValue.gameObject.SetActive(false);
            }

            centerObj1.gameObject.SetActive(true);
            centerObj2.gameObject.SetActive(false);
        }
        else
        {
            objPlayerInfo.gameObject.SetActive(false);
            lblGuildName.gameObject.SetActive(false);
            sprGatherSpeedTypeIcon.spriteName = spriteName;
            objRemainTime.SetActive(false);
            objPower.SetActive(false);
            pgbCurValue.gameObject.SetActive(false);

            centerObj2.gameObject.SetActive(true);
            centerObj1.gameObject.SetActive(false);
            sprPlayCampIcon.gameObject.SetActive(false);
        }

        lblCoord.GetComponent<GUIAnchor>().SetDirty();
        lblResourceName.GetComponent<GUIAnchor>().SetDirty();

        // The menu entries go to the shared city info menu of the main chrome rather than being
        // built inside this view.
        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(menuInfos);
    }

    public void SetRemainTime(string remainTime)
    {
        lblRemainTime.text = remainTime;
        lblRemainTime.GetComponent<GUIAnchor>().SetDirty();
    }

    public void SetRemainValue(uint remainValue)
    {
        lblRemainValue.text = remainValue.ToString();
        lblRemainValue.GetComponent<GUIAnchor>().SetDirty();
    }

    public void SetCurValue(uint curValue, uint maxValue)
    {
        lblCurValue.text = UILabel.FormateNumberText(curValue.ToString(), UILabel.NumShowType.Full) + "/" + UILabel.FormateNumberText(maxValue.ToString(), UILabel.NumShowType.Full);
        // The bar shows the consumed share: curValue 300 of maxValue 1200 gives 1 - 0.25 = 0.75.
        pgbCurValue.value = 1 - (float)curValue / maxValue;
        lblCurValue.GetComponent<GUIAnchor>().SetDirty();
    }

    #region ICityInfoView
    public Object GetMenuItemTemplate()
    {
        return menuItemTemplate;
    }

    public GameObject GetMenuGo()
    {
        return menuGo;
    }

    public IEnumerator LoadSubBuildingInfoViewCor()
    {
        yield break;
    }

    /// <summary>
    /// Places the march time label under the city menu. The menu's total height is the item height
    /// times the count, plus one interval between each pair of items. With item height 80, 3 items
    /// and interval 10 this gives 80*3 + 10*2 = 260, so the label sits at (118, -248) relative to
    /// the menu anchor.
    /// </summary>
    public void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount)
    {
        if (lblMarchTime == null)
        {
            return;
        }
        GUIAnchor anchor = lblMarchTime.GetComponent<GUIAnchor>();
        anchor.ParentAnchor = cityMenuAnchor;
        float menuHeight = menuItemTemplate.GetComponent<GUIAnchor>().Height;
        float totalMenuHeight = menuHeight * menuCount + App.GUIMgr.MainChrome.cityInfoMenu.menuInterval * (menuCount - 1);
        Vector2 position = new Vector2(-292 + 410, 12 - totalMenuHeight);
        anchor.Position = position;
    }

    public void SetMarchTime(string time)
    {
        // A null or empty time hides both the label and its background. The text is rebuilt either
        // way, but the background is resized only when it is shown.
        lblMarchTime.gameObject.SetActive(!string.IsNullOrEmpty(time));
        marchTimeBg.SetActive(!string.IsNullOrEmpty(time));
        lblMarchTime.text = DI18n.T("common.march_time") + " " + time;
        if (!string.IsNullOrEmpty(time))
        {
            // The background is 40 units wider than the label, and its anchor is refreshed right
            // away so the new width takes effect.
            marchBgAnchor.width = lblMarchTime.width + 40;
            marchBgAnchor.SetDirty();
            marchBgAnchor.UpdateToAnchor();
            marchBgAnchor.ForceUpdateLayouts();
        }
    }
    #endregion

    public void SetGatherSpeed(int originalSpeed, int addSpeed)
    {
        objGatherSpeed.SetActive(true);
        // A non-negative bonus is written with an explicit plus and left out when zero: (100, 20)
        // gives 100+20 per minute and (100, 0) gives 100. A negative bonus already carries its
        // minus sign from ToString, so (100, -20) gives 100-20.
        if (addSpeed >= 0)
        {
            lblGatherSpeed.text = originalSpeed +
                (addSpeed == 0 ? string.Empty : ("+" + addSpeed)) +
                "/" + DI18n.T("common.minute");
        }
        else
        {
            lblGatherSpeed.text = originalSpeed.ToString() + addSpeed.ToString() + "/" + DI18n.T("common.minute");
        }
    }

    public void HideMarchTime()
    {
        lblMarchTime.gameObject.SetActive(false);
    }

    public void HideGatherSpeed()
    {
        objGatherSpeed.SetActive(false);
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    void OnDestroy()
    {
        // The banner asset is unloaded only if the async load completed and produced a component.
        if (bannerComponent != null)
        {
            App.ResMgr.Unload("AllianceBanner", typeof(GameObject));
        }
    }

    // 玩家点击直接打开玩家信息详情面板
    private void OnPlayerClicked(GameObject obj)
    {
        if (hdlOnPlayerClicked != null)
        {
            hdlOnPlayerClicked(_playerId);
        }
    }

    // 点击分享按钮
    public void OnBtnShareCoordClicked()
    {
        if (hdlOnShareCoordClicked != null)
        {
            hdlOnShareCoordClicked();
        }
    }

    public void OnBookMarkClick()
    {
        if (hdlOnBookMarkClicked != null)
        {
            hdlOnBookMarkClicked();
        }
    }
}
