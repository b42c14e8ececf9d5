/*
 * Drives a settings screen made of a side menu of categories and one content subview per category.
 * Init wires the four info-label clicks to the public Action fields, then InitControl builds the
 * visible category list, skipping categories whose function is hidden. It feeds that list to the
 * ListView through pooled item callbacks and opens the game-setting page. Each On...Selected
 * handler marks its menu item checked and shows only its own subview. Other code fills content
 * through the Refresh methods, while notification toggles are built lazily from the notification
 * table and cached in notiSettingMap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GDSKit;

public class GameSettingView :GUIView
{
    /// <summary>
    /// InitControl walks values 0 to MaxCount-1 in order, so declaration order sets menu order.
    /// MaxCount only bounds that loop and has no entry in the sprite or label maps.
    /// </summary>
    public enum CategoryType
    {
        GameSetting,    //游戏设置
        Account,        //账号信息
        ContactGM,      //联系GM
        OfficalInfo,    //官方信息
        GiftCode,       //礼品码
        Notifications,  //提示
        MaxCount
    };

    /// <summary>
    /// Vertical gap between setting groups in RefreshGameSettings; it is subtracted after every
    /// group and added back once after the last.
    /// </summary>
    public float gameSettingYInterval = 30.0f;
    /// <summary>
    /// Horizontal gap between account cards placed by RefreshAccountInfos.
    /// </summary>
    public float accountInfoXInterval = 25.0f;
    public GameObject gameSettingGroupTemplate;
    public GameObject accountInfoTemplate;
    public GameObject scrollRegion;
    public GameObject dragContent;
    public GameObject scrollRegionNotification;
    public GameObject dragContentNotification;
    public GameObject accountInfoRegion;
    public GameObject btnSubmitGiftCode;
    public UIInput giftcodeInput;
    public UILabel giftcodeInfo;

    public UILabel lblAccount;
    public UILabel lblOfficalInfoTitle;
    public UILabel lblInfo1;
    public UILabel lblInfo2;
    public UILabel lblInfo3;
    public UILabel lblInfo4;
    public UILabel lblQRCodeIntro;
    public UILabel lblBtnSubmmitGiftCode;
    public Color colOfficalFront;
    public Color colOfficalEnd;
    public GameObject gameSettingSubview;
    public GameObject accountSubview;
    public GameObject officalInfoSubView;
    public GameObject giftcodeInfoSubView;
    public GameObject contactGMSubView;
    public GameObject notificationSubView;
    public  CategoryItem categoryItemTemplate;
    public ListView menuList;

    /// <summary>
    /// Sprite name per category, read by updateItemDataHandler; a category that reaches the menu
    /// without a key here makes that lookup throw KeyNotFoundException.
    /// </summary>
    private Dictionary<CategoryType, string> categorySpriteMap = new Dictionary<CategoryType, string>()
    {
        {CategoryType.GameSetting, "evt_setting"},
        {CategoryType.Account, "evt_account"},
        {CategoryType.OfficalInfo, "evt_message"},
        {CategoryType.GiftCode, "evt_tab_giftcode"},
        {CategoryType.ContactGM, "evt_offical_info"},
        {CategoryType.Notifications, "evt_notification"}
    };

    /// <summary>
    /// Localisation keys for menu labels, passed through DI18n.T when an item is bound.
    /// </summary>
    private Dictionary<CategoryType, string> categoryLableMap = new Dictionary<CategoryType, string>()
    {
        {CategoryType.GameSetting, "dialog.setting.game_performance"},
        {CategoryType.Account, "dialog.setting.account"},
        {CategoryType.OfficalInfo, "dialog.option.community"},
        {CategoryType.GiftCode, "dialog.setting.gifcode"},
        {CategoryType.ContactGM, "dialog.setting.contactgm.title"},
        {CategoryType.Notifications, "dialog.setting.noti.title"}
    };

    /// <summary>
    /// Items returned by the ListView are deactivated and queued here, and getItemHandler reuses
    /// them before instantiating a new copy of the template.
    /// </summary>
    private Queue<GameObject> mItemPool = new Queue<GameObject>();
    /// <summary>
    /// Categories actually shown, in enum order minus hidden ones; the ListView row index indexes
    /// into this list.
    /// </summary>
    private List<CategoryType> categoryList = new List<CategoryType>();
    /// <summary>
    /// Holds the CategoryItem last handed out for each category so SetCategoryCheck can update
    /// check marks; entries are overwritten when items are reused, never removed.
    /// </summary>
    private Dictionary<CategoryType, CategoryItem> categoryItemList = new Dictionary<CategoryType, CategoryItem>();

    // notification logic to setting
    private Dictionary<string, List<GameSettingMgr.GameSettingInfo>> notiSettingMap = new Dictionary<string, List<GameSettingMgr.GameSettingInfo>>();

    /// <summary>
    /// Setting groups built by RefreshGameSettings, keyed by group name, so RefreshSettingData can
    /// redraw one group without rebuilding the rest.
    /// </summary>
    [HideInInspector]
    public Dictionary<string,GameSettingGroup > _groups = new Dictionary<string, GameSettingGroup>();

    /// <summary>
    /// Companion dictionary for the notification page, filled when callers pass it to
    /// RefreshGameSettings.
    /// </summary>
    [HideInInspector]
    public Dictionary<string, GameSettingGroup> _groupsNotification = new Dictionary<string, GameSettingGroup>();

    /// <summary>
    /// Click callbacks for the four official-info labels, wired in Init and invoked without a null
    /// check, so they need assigning before a label can be clicked.
    /// </summary>
    public Action hdlBtnInfo1Clicked;
    public Action hdlBtnInfo2Clicked;
    public Action hdlBtnInfo3Clicked;
    public Action hdlBtnInfo4Clicked;

    /// <summary>
    /// Receives the raw gift-code text from OnCDKeyUseClicked; OnCDKeyUseClicked skips the call
    /// while it is null.
    /// </summary>
    public Action<string> hldCDKeyClicked;

    #region Notification Type setting

    /// <summary>
    /// Groups notifications by type, e.g. type 3 gives "noti.type-3".
    /// </summary>
    string getNotiSettingGroupName(int type)
    {
        return "noti.type-" + type;
    }

    /// <summary>
    /// Builds the localisation key for a notification name: "pn" for push, "ln" for local and for
    /// any other value. Example: PUSH_NOTI with key "daily" gives "pn.daily.name".
    /// </summary>
    string getNotiSettingName(int lnorpn, string key)
    {
        string ln = "ln";
        if (lnorpn == (int)Proto2Game.enum_notification_message_type.LOCAL_NOTI)
        {
            ln = "ln";
        }
        else if (lnorpn == (int)Proto2Game.enum_notification_message_type.PUSH_NOTI)
        {
            ln = "pn";
        }
        return ln + "." + key + ".name";
    }

    /// <summary>
    /// Built once and cached: later calls return the same dictionary, whose isChecked values were
    /// read at build time. If the table yields no rows the map stays empty and every call rebuilds.
    /// </summary>
    public Dictionary<string, List<GameSettingMgr.GameSettingInfo>> GetNotiSettingMap()
    {
        if (notiSettingMap.Count > 0) return notiSettingMap;

        // The filter accepts every row, so Find returns the whole notification table.
        notification.notificationFilter isMatch = delegate(notification obj)
        {
            return true;
        };
        List<notification> all = notification.Find(isMatch);
        foreach (var item in all)
        {
            string key = getNotiSettingGroupName(item.noti_type);
            if (!notiSettingMap.ContainsKey(key))
            {
                notiSettingMap.Add(key, new List<GameSettingMgr.GameSettingInfo>());
            }
            // Each notification becomes one radio toggle in group 0, with no description and its
            // checked state taken from the notification proxy.
            GameSettingMgr.GameSettingInfo info = new GameSettingMgr.GameSettingInfo();
            info.group = 0;
            info.isRadio = true;
            info.isChecked = App.ProxyMgr.NotificationProxy.GetNotificationState(item.noti_id);
            info.isRecommended = false;
            info.name = DI18n.T(getNotiSettingName(item.noti_lnpn, item.noti_name));
            info.desc = string.Empty;
            // The id is copied to a local so the handler captures only this row's id, which it
            // writes back to the proxy when the toggle changes.
            int id = item.noti_id;
            info.selectHandler = (value) =>
            {
                App.ProxyMgr.NotificationProxy.SetNotificationState(id, value);
            };
            notiSettingMap[key].Add(info);
        }
        return notiSettingMap;
    }
    #endregion
    /// <summary>
    /// Assigning onClick replaces any earlier listener on each label rather than adding one, so
    /// calling Init again does not stack handlers.
    /// </summary>
    public void Init()
    {
        UIEventListener.Get(lblInfo1.gameObject).onClick = (go) =>
        {
            hdlBtnInfo1Clicked();
        };
        UIEventListener.Get(lblInfo2.gameObject).onClick = (go) =>
        {
            hdlBtnInfo2Clicked();
        };
        UIEventListener.Get(lblInfo3.gameObject).onClick = (go) =>
        {
            hdlBtnInfo3Clicked();
        };
        UIEventListener.Get(lblInfo4.gameObject).onClick = (go) =>
        {
            hdlBtnInfo4Clicked();
        };

        InitControl();
    }

    /// <summary>
    /// categoryList has to be complete before ReloadData, because every ListView handler set below
    /// reads it.
    /// </summary>
    private void InitControl()
    {
        categoryList.Clear();
        for(int i = 0; i < (int)CategoryType.MaxCount; ++i)
        {
            CategoryType item = (CategoryType)i;
            // Hidden functions are checked live through the proxy, so the menu reflects their
            // state at the time InitControl runs.
            if(item == CategoryType.OfficalInfo && IsOfficialHidden)
            {
                continue;
            }

            if(item == CategoryType.GiftCode && IsGiftCodeHidden)
            {
                continue;
            }

            if(item == CategoryType.ContactGM && IsContactGMHidden)
            {
                continue;
            }

            categoryList.Add(item);
        }
        lblAccount.text = DI18n.T("dialog.setting.account");
        lblBtnSubmmitGiftCode.text = DI18n.T("button.use");
        giftcodeInput.defaultText = DI18n.T("dialog.setting.gifcode.default");
        // Clears any leftover gift code so the default hint text shows.
        giftcodeInput.value = string.Empty;
        giftcodeInfo.text = DI18n.T("dialog.setting.gifcode.info");

        menuList.getItemCountHandler = ()=>{
            return categoryList.Count;
        };
        // Every row uses the template's GUIAnchor height; the index is ignored, so all rows are
        // the same size.
        menuList.getItemHeightHandler = (int index) =>
        {
            GUIAnchor anchor = categoryItemTemplate.GetComponent<GUIAnchor>();
            return anchor.Height;
        };
        // Reuses a pooled item when one exists, otherwise clones the template, then records it
        // under its category for SetCategoryCheck.
        menuList.getItemHandler = (index)=>{
            GameObject ret = null;
            if (mItemPool.Count > 0)
            {
                ret = mItemPool.Dequeue();
            }
            else
            {
                ret = UnityEngine.Object.Instantiate(categoryItemTemplate.gameObject) as GameObject;
            }
            ret.SetActive(true);
            categoryItemList[categoryList[index]] = ret.GetComponent<CategoryItem>();
            return ret;
        };
        // Returned items are hidden and pooled rather than destroyed.
        menuList.returnItemHandler = (item,index)=>{
            item.SetActive(false);
            mItemPool.Enqueue(item);
        };
        
        // Binds icon and translated label, then points the item's selection callback at the
        // handler for its category.
        menuList.updateItemDataHandler = (item,index)=>{
            CategoryItem itemControl = item.GetComponent<CategoryItem>();
            itemControl.SetData(categorySpriteMap[categoryList[index]], DI18n.T(categoryLableMap[categoryList[index]]), null);
            switch(categoryList[index])
            {
                case CategoryType.GameSetting:
                    itemControl.catSelHandler = OnGameSettingSelected;
                    break;
                case CategoryType.Account:
                    itemControl.catSelHandler = OnAccountSelected;
                    break;
                case CategoryType.ContactGM:
                    itemControl.catSelHandler = OnContactGMSelected;
                    break;
                case CategoryType.GiftCode:
                    itemControl.catSelHandler = OnGiftCodeInfoSelected;
                    break;
                case CategoryType.OfficalInfo:
                    itemControl.catSelHandler = OnOfficalInfoSelected;
                    break;
                case CategoryType.Notifications:
                    itemControl.catSelHandler = OnNotifictionSelected;
                    break;
                default:
                    break;
            }
        };

        // ReloadData makes the ListView query the count, height and item handlers set above.
        menuList.ReloadData();

        // Opens the game-setting page by default; the selection handlers ignore their parameter,
        // so null is passed.
        OnGameSettingSelected(null);
    }

    /// <summary>
    /// Only items already handed out by the ListView are in categoryItemList, so only those get
    /// their check state set.
    /// </summary>
    private void SetCategoryCheck(CategoryType type)
    {
        foreach(var item in categoryItemList)
        {
            item.Value.Check(item.Key == type);
        }
    }

    /// <summary>
    /// Each selection handler follows the same pattern: check its menu item, show its subview, hide
    /// the others. The official and gift-code subviews are touched only while their functions are
    /// not hidden.
    /// </summary>
    public void OnGameSettingSelected(object param)
    {
        SetCategoryCheck(CategoryType.GameSetting);
        this.gameSettingSubview.SetActive(true);
        this.accountSubview.SetActive(false);
        if(!this.IsOfficialHidden)
        {
            this.officalInfoSubView.SetActive(false);
        }
        
        if(!this.IsGiftCodeHidden)
        {
            this.giftcodeInfoSubView.SetActive(false);
        }

        this.contactGMSubView.SetActive(false);
        this.notificationSubView.SetActive(false);
    }

    public void OnAccountSelected(object param)
    {
        SetCategoryCheck(CategoryType.Account);
        this.gameSettingSubview.SetActive(false);
        this.accountSubview.SetActive(true);
        if(!this.IsOfficialHidden)
        {
            this.officalInfoSubView.SetActive(false);
        }

        if(!this.IsGiftCodeHidden)
        {
            this.giftcodeInfoSubView.SetActive(false);
        }
        
        this.contactGMSubView.SetActive(false);
        this.notificationSubView.SetActive(false);
    }
    /// <summary>
    /// The official subview is shown only while that function is not hidden; the other subviews are
    /// hidden either way.
    /// </summary>
    public void OnOfficalInfoSelected(object param)
    {
        SetCategoryCheck(CategoryType.OfficalInfo);
        this.gameSettingSubview.SetActive(false);
        this.accountSubview.SetActive(false);
        if(!this.IsOfficialHidden)
        {
            this.officalInfoSubView.SetActive(true);
        }

        if(!this.IsGiftCodeHidden)
        {
            this.giftcodeInfoSubView.SetActive(false);
        }

        this.contactGMSubView.SetActive(false);
        this.notificationSubView.SetActive(false);
    }

    public void OnGiftCodeInfoSelected(object param)
    {
        SetCategoryCheck(CategoryType.GiftCode);
        this.gameSettingSubview.SetActive(false);
        this.accountSubview.SetActive(false);
        if(!this.IsOfficialHidden)
        {
            this.officalInfoSubView.SetActive(false);
        }

        if(!this.IsGiftCodeHidden)
        {
            this.giftcodeInfoSubView.SetActive(true);
        }

        this.contactGMSubView.SetActive(false);
        this.notificationSubView.SetActive(false);
    }

    public void OnContactGMSelected(object param)
    {
        SetCategoryCheck(CategoryType.ContactGM);
        this.gameSettingSubview.SetActive(false);
        this.accountSubview.SetActive(false);
        if(!this.IsOfficialHidden)
        {
            this.officalInfoSubView.SetActive(false);
        }

        if(!this.IsGiftCodeHidden)
        {
            this.giftcodeInfoSubView.SetActive(false);
        }

        this.contactGMSubView.SetActive(true);
        this.notificationSubView.SetActive(false);
    }

    public void OnNotifictionSelected(object param)
    {
        SetCategoryCheck(CategoryType.Notifications);
        this.gameSettingSubview.SetActive(false);
        this.accountSubview.SetActive(false);
        if(!this.IsOfficialHidden)
        {
            this.officalInfoSubView.SetActive(false);
        }
        
        if(!this.IsGiftCodeHidden)
        {
            this.giftcodeInfoSubView.SetActive(false);
        }

        this.contactGMSubView.SetActive(false);
        this.notificationSubView.SetActive(true);
    }
    
    /// <summary>
    /// Adds one card per info, left to right from x=35, y=-250. Each next card starts after the
    /// previous card's width plus accountInfoXInterval, e.g. width 200 and gap 25 put the second
    /// card at x=260.
    /// </summary>
    public void RefreshAccountInfos(List<GameSettingMgr.AccountInfo> infos)
    {
        float x = 35.0f;
        float y = -250.0f;
        foreach (var item in infos)
        {
            GameObject go = GameObject.Instantiate(accountInfoTemplate) as GameObject;
            go.SetActive(true);
            AccountItem itemController = go.GetComponent<AccountItem>();
            itemController.SetData(item);
            go.GetComponent<GUIAnchor>().Position = new Vector2(x, y);
            // Utils.AddChildAndReset is called after Position is set and before the width is read
            // for the next card.
            Utils.AddChildAndReset(accountInfoRegion, go, true, true);
            x = x + go.GetComponent<GUIAnchor>().Width + accountInfoXInterval;
        }
    }

    /// <summary>
    /// Stacks one group per map entry downward from y=0 and sizes dragContent to fit. Example:
    /// heights 100 and 80 with gap 30 place groups at 0 and -130; y ends at -240, the trailing gap
    /// is added back to give -210, and the content height becomes 210.
    /// </summary>
    public void RefreshGameSettings(Dictionary<string, List<GameSettingMgr.GameSettingInfo>> infosMap, GameObject scrollRegion, GameObject dragContent, Dictionary<string, GameSettingGroup> group)
    {
        float y = 0.0f;
        // The passed dictionary is cleared, so it keys only the groups built in this call.
        group.Clear();
        foreach (var itemMap in infosMap)
        {
            GameObject go = GameObject.Instantiate(gameSettingGroupTemplate) as GameObject;
            go.SetActive(true);
            GameSettingGroup itemController = go.GetComponent<GameSettingGroup>();
            group[itemMap.Key] = itemController;
            itemController.SetData(itemMap.Key, itemMap.Value);
            go.GetComponent<GUIAnchor>().Position = new Vector2(0.0f, y);
            Utils.AddChildAndReset(scrollRegion, go, true, true);
            y = y - go.GetComponent<GUIAnchor>().Height - gameSettingYInterval;
        }

        y += gameSettingYInterval;

        // y is zero or negative after the loop, so its negation is the total stacked height; with
        // no entries y is 30, giving -30.
        dragContent.GetComponent<GUIAnchor>().Height = -y;
    }

    /// <summary>
    /// Redraws one existing group in place; nothing happens if the name is unknown or its entry is
    /// null.
    /// </summary>
    public void RefreshSettingData(string groupName, List<GameSettingMgr.GameSettingInfo> info, Dictionary<string, GameSettingGroup> group)
    {
        if (group.ContainsKey(groupName))
        {
            GameSettingGroup targetGroup = group[groupName];
            if (targetGroup != null)
            {
                targetGroup.RefreshGroupData(info);
            }
        }
    }

    /// <summary>
    /// Each line is a colored caption, then a second color and an underline markup tag before the
    /// value, so the value shows underlined in the end color.
    /// </summary>
    public void RefreshOfficalInfo(GameSettingMgr.OfficalInfo officalInfo)
    {   
        string label = Utils.ToHtmlColor(colOfficalFront);
        string word = Utils.ToHtmlColor(colOfficalEnd);
        this.lblOfficalInfoTitle.text = DI18n.T("dialog.community.desc");
        this.lblInfo1.text = label + DI18n.T("dialog.community.qq_group") + ": " + word + "[u]" + officalInfo.info1;
        this.lblInfo2.text = label + DI18n.T("dialog.community.weixin") + ": " + word + "[u]" + officalInfo.info2;
        this.lblInfo3.text = label + DI18n.T("dialog.community.website") + ": " + word + "[u]" + officalInfo.info3;
        this.lblInfo4.text = label + DI18n.T("dialog.community.tel") + ": " + word + "[u]" + officalInfo.info4;
        this.lblQRCodeIntro.text = DI18n.T("dialog.community.wechat");
    }

    /// <summary>
    /// Passes the input's current text unchanged to hldCDKeyClicked.
    /// </summary>
    public void OnCDKeyUseClicked()
    {
        if (giftcodeInput != null)
        {
            string cdkey = giftcodeInput.value;
            if (hldCDKeyClicked != null)
            {
                hldCDKeyClicked(cdkey);
            }
        }
    }

    /// <summary>
    /// Collects player uid, realm, name, registration date, language and total recharge, and passes
    /// them to the platform SDK customer-service call in that argument order.
    /// </summary>
    public void OnBtnContactGMClicked()
    {
        proto_structs.RpPlayer player = App.ProxyMgr.PlayerProxy.player;
        string szUid = App.ProxyMgr.PlayerProxy.player.userId;
        string szRegdt = Utils.TranslatePlayerCreateAt(player.createAt);
        string langCode = Utils.GetCompatibleLanguage(App.ProxyMgr.ApplicationProxy.ApplicationLocale);
		string szGameArea = player.realmId.ToString();
		string szRoleName = player.name;
		string szTotalRecharge = App.ProxyMgr.ApplicationProxy.user.totalCharge.ToString ();
        PlatformManager.Instance.PlatformSDK.CallCustomerService(szGameArea, szUid, szRoleName, langCode, szRegdt, szTotalRecharge);
    }

    /// <summary>
    /// Read from the application proxy on every access, so hidden state can differ between
    /// InitControl and a later selection handler.
    /// </summary>
    private bool IsOfficialHidden
    {
        get
        {
            return App.ProxyMgr.ApplicationProxy.IsFunctionHidden((int)Proto2Game.Function.FunctionOfficialForum);
        }
    }

    /// <summary>
    /// Same live check for the gift-code function, used by InitControl and every selection handler.
    /// </summary>
    private bool IsGiftCodeHidden
    {
        get
        {
            return App.ProxyMgr.ApplicationProxy.IsFunctionHidden((int)Proto2Game.Function.FunctionGiftCode);
        }
    }

    /// <summary>
    /// Used only by InitControl; the selection handlers toggle the contact-GM subview regardless.
    /// </summary>
    private bool IsContactGMHidden
    {
        get
        {
            return App.ProxyMgr.ApplicationProxy.IsFunctionHidden((int)Proto2Game.Function.FunctionContactGM);
        }
    }
}
