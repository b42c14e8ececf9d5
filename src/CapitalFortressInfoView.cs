/*
 * Fills the fortress info popup and the shared city info menu. InitData sets default labels, buff
 * text, menu entries and occupier display from the tile. After that, SetFortressInfo,
 * SetMarchTime, OnActivityClose and OnHeartBeat each redraw only the parts their data affects.
 * Menu entries are rebuilt as a list and handed to the main chrome's city info menu. The march and
 * mass entries are also kept in fields so the march time can be updated on them in place. Button
 * actions are delegates that the mediator supplies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_structs;

public class CapitalFortressInfoView : GUIView, ICityInfoView
{
    public CityInfoMenuItem menuItemTemp;
    public GameObject menuGo;

    // 占领者信息
    public UISprite sprCamp;    // 在占领情况
    public UISprite sprIcon;    // 不在占领情况
    public GameObject sprFrame;
    public UILabel lblOccCampInfo;
    public UILabel lblOccCampInfoTip;
    public UILabel lblOccRemindTime;    // 占领倒计时
    public UILabel lbBuffTitle;
    public UISprite sprBuffIcon;
    public UILabel lbBuffName;
    public UILabel lbBuffDesc;

    public System.Action defenseHandle;
    public System.Action spectatorHandle;
    public System.Action attackHandle;
    public System.Action massHandle;  
    public System.Action fortHandler; //要塞炮击

    private CityInfoMenu.CityInfoMenuItemInfo marchItemInfo;
    private CityInfoMenu.CityInfoMenuItemInfo massItemInfo;
    private CityInfoMenu.CityInfoMenuItemInfo spectatorItemInfo;
    private MapTileVO mVo;
    private RpCapitalBuildingInfo mBuildingInfo;
    /// <summary>
    /// An empty string means no march time line is shown on the march and mass entries.
    /// </summary>
    private string mMarchTime = string.Empty;

    public System.Action hdlOnShareCoordClicked;
    public System.Action hdlBtnBookmarkClicked;

    public void InitData(MapTileVO vo)
    {
        mVo = vo;
        SetDefaultDisplay();
        // Buff info depends only on the fortress id, so it is set once here and not on later
        // refreshes.
        SetBuffInfo();
        RefreshMenuItem();
        RefreshOccupiedInfo();
    }

    public void SetMarchTime(string time)
    {
        mMarchTime = time;
        // Only the description of existing entries changes; the menu is not rebuilt.
        RefreshMenuItemMarchTime();
    }

    public void SetFortressInfo(RpCapitalBuildingInfo info)
    {
        mBuildingInfo = info;
        RefreshMenuItem();
        RefreshOccupiedInfo();
    }

    public void OnActivityClose()
    {
        // With the activity closed, the rebuilt menu holds only the artillery entry.
        RefreshMenuItem();
    }

    public void OnHeartBeat(object param)
    {
        // Countdowns are recomputed from server time on every heartbeat.
        RefreshOccupiedInfo();
    }

    // 语言，默认显示
    private void SetDefaultDisplay()
    {
        // The generic icon shows until building info reports an occupier, which swaps it for the
        // camp sprite.
        sprIcon.gameObject.SetActive(true);
        sprFrame.SetActive(true);
        sprCamp.gameObject.SetActive(false);


        lbBuffTitle.text = DI18n.T("capital_war.tile.buff.title");
        lblOccCampInfo.text = App.ProxyMgr.CapitalWarProxy.GetFortressName(mVo.GetCapitalFortressId());
        lblOccCampInfoTip.text = string.Empty;
        lblOccRemindTime.text = string.Empty;
    }

    private void RefreshOccupiedInfo()
    {
        ulong nowTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;

        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            // While the activity is open, the defaults from SetDefaultDisplay stay until the first
            // building info arrives.
            if (mBuildingInfo == null)
            {
                return;
            }

            // A fortress counts as occupied only once a non-neutral camp holds it and its takenAt
            // time has passed. A held fortress with a future takenAt shows the countdown branch
            // instead.
            if ((mBuildingInfo.defCamp != CampType.CAMP_TYPE_NEUTRAL) && (nowTime > (ulong)mBuildingInfo.takenAt))
            {
                sprCamp.gameObject.SetActive(true);
                sprIcon.gameObject.SetActive(false);
                // The camp enum value becomes part of the sprite and text keys, so camp value 2
                // gives "login_camp2".
                sprCamp.spriteName = "login_camp" + ((int)mBuildingInfo.defCamp).ToString();
                Dictionary<string, object> dicParam = new Dictionary<string, object>();
                dicParam.Add("campName", DI18n.T("common.camp" + ((int)mBuildingInfo.defCamp).ToString()));
                lblOccCampInfoTip.text = DI18n.T("border_fortress.tile.occupied", dicParam);
                lblOccRemindTime.gameObject.SetActive(false);
            }
            else
            {
                sprCamp.gameObject.SetActive(false);
                sprIcon.gameObject.SetActive(true);
                lblOccCampInfoTip.text = DI18n.T("capital_war.tile.unoccupied");
                if (mBuildingInfo.defCamp != CampType.CAMP_TYPE_NEUTRAL)
                {
                    lblOccRemindTime.gameObject.SetActive(true);
                    // The remaining time is takenAt minus now; with takenAt 1000 and now 910, the
                    // formatter gets 90.
                    string time = TimeFormatter.FormatH2M2S2Trim((int)(mBuildingInfo.takenAt - (long)nowTime));
                    Dictionary<string, object> dicParam = new Dictionary<string, object>();
                    dicParam.Add("camp", DI18n.T("common.camp" + ((int)mBuildingInfo.defCamp).ToString()));
                    lblOccRemindTime.text = DI18n.T("dialog.capital_war.occuping_time", dicParam) + time;
                }
                else
                {
                    lblOccRemindTime.gameObject.SetActive(false);
                }
            
            }
        }
        else
        {
            lblOccCampInfoTip.text = DI18n.T("capital_war.tile.unoccupied");
            var activityInfo = App.ProxyMgr.CapitalWarProxy.ActivityInfo;
            if (activityInfo == null)
            {
                // Without activity info, the remind label keeps whatever it showed before.
                return;
            }
            lblOccRemindTime.gameObject.SetActive(true);
            string time = string.Empty;
            // Once openAt has passed, "--" is shown; when openAt equals now, the else branch
            // formats 0.
            if (activityInfo.openAt < (long)nowTime)
            {
                time = "--";
            }
            else
            {
                time = TimeFormatter.FormatH2M2S2Trim((int)(activityInfo.openAt - (long)nowTime));
            }
            lblOccRemindTime.text = DI18n.T("border_fortress.tile.start_in") + time;
        }
    }

    private void SetBuffInfo()
    {
        GDSKit.capital_war_fortress vo = GDSKit.capital_war_fortress.GetInstance(mVo.GetCapitalFortressId());
        GDSKit.buff_table buffInfo = GDSKit.buff_table.GetInstance(vo.building_buff_id);
        // The table value is scaled by 100 for the text, so 0.5 becomes 50.
        float buffValue = buffInfo.buff_value * 100;
        Dictionary<string, object> dicParam = new Dictionary<string, object>();
        dicParam.Add("buff_value", buffValue);
        // Both text keys are built from the fortress's country_war_building value.
        lbBuffDesc.text = DI18n.T("capital_war_fortress.fortress_" + vo.country_war_building + "_buff.desc", dicParam);
        lbBuffName.text = DI18n.T("capital_war_fortress.fortress_" + vo.country_war_building + "_buff.name");
        sprBuffIcon.spriteName = vo.buff_icon;
    }

    private void RefreshMenuItem()
    {
        bool isActivityOpen = App.ProxyMgr.CapitalWarProxy.IsActivityOpen;
        List<CityInfoMenu.CityInfoMenuItemInfo> menuItems = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        if (isActivityOpen)
        {
            bool isUnlock = App.ProxyMgr.CapitalWarProxy.IsUnlock;
            string marchDesc = "button.station";
            string massDesc = "button.mass_station";
            string marchIcon = "icon_btn_defense";
            System.Action marchAction = defenseHandle;
            CampType selfCamp = App.ProxyMgr.PlayerProxy.player.campType;
            // The entries switch to attack only when building info is known and a non-neutral camp
            // other than the player's holds the fortress; otherwise the station and defense
            // wording and handler are used.
            bool isAttack = (mBuildingInfo != null) && (mBuildingInfo.defCamp != CampType.CAMP_TYPE_NEUTRAL) && (mBuildingInfo.defCamp != selfCamp);
            if (isAttack)
            {
                marchDesc = "button.attack";
                massDesc = "button.mass";
                marchIcon = "icon_btn_attack";
                marchAction = attackHandle;
            }

            // A single space is the prefix when unlocked; when locked, the prefix is the
            // unlock-level text with the required player level.
            string perfix = " ";
            if (!isUnlock)
            {
                Dictionary<string, object> dicParam = new Dictionary<string, object>();
                dicParam.Add("player_level", App.ProxyMgr.CapitalWarProxy.UnlockPlayerLevel);
                perfix = DI18n.T("dialog.capital_war.main.unlock_level", dicParam);
            }
            // isActivityOpen is always true inside this branch, so being enabled depends only on
            // the unlock.
            marchItemInfo = new CityInfoMenu.CityInfoMenuItemInfo(marchDesc, marchIcon, null, marchAction, null, isUnlock && isActivityOpen, null, perfix);

            // The mass entry exists only for players in an alliance; otherwise it is nulled so the
            // march-time refresh skips it.
            if (App.ProxyMgr.AllianceProxy.HasAlliance())
            {
                massItemInfo = new CityInfoMenu.CityInfoMenuItemInfo(massDesc, "icon_btn_massatk", null, massHandle, null, isUnlock && isActivityOpen, null, perfix);
            }
            else
            {
                massItemInfo = null;
            }

            // Spectating is enabled whether or not the feature is unlocked.
            spectatorItemInfo = new CityInfoMenu.CityInfoMenuItemInfo("button.spectator", "icon_btn_spectator", null, spectatorHandle, null, isActivityOpen);

            CityInfoMenu.CityInfoMenuItemInfo fortItemInfo = new CityInfoMenu.CityInfoMenuItemInfo("botton.capital_war.fortress.skill", "icon_btn_fortress_artillery", null, fortHandler, null, true);

            // Entry order is march, then mass if present, then spectator, then artillery.
            menuItems.Add(marchItemInfo);
            if (massItemInfo != null)
            {
                menuItems.Add(massItemInfo);
            }
            menuItems.Add(spectatorItemInfo);
            menuItems.Add(fortItemInfo);
        }
        else
        {
            menuItems.Add(new CityInfoMenu.CityInfoMenuItemInfo("botton.capital_war.fortress.skill", "icon_btn_fortress_artillery", null, fortHandler, null, true));
            // Nulling the cached entries makes RefreshMenuItemMarchTime skip them while the
            // activity is closed.
            marchItemInfo = null;
            massItemInfo = null;
            spectatorItemInfo = null;
        }
        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(menuItems);

        // Newly built entries have no march time yet, so the current one is applied to them right
        // away.
        RefreshMenuItemMarchTime();
    }

    private void RefreshMenuItemMarchTime()
    {
        if (marchItemInfo != null)
        {
            // The description is cleared first, so an empty time removes any earlier text.
            marchItemInfo.menuDesc = string.Empty;
            if (!string.IsNullOrEmpty(mMarchTime))
            {
                marchItemInfo.menuDesc = DI18n.T("common.march_time") + mMarchTime;
            }
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(marchItemInfo);
        }
        if (massItemInfo != null)
        {
            massItemInfo.menuDesc = string.Empty;
            if (!string.IsNullOrEmpty(mMarchTime))
            {
                massItemInfo.menuDesc = DI18n.T("common.march_time") + mMarchTime;
            }
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(massItemInfo);
        }
    }

    public Object GetMenuItemTemplate()
    {
        return menuItemTemp;
    }

    public GameObject GetMenuGo()
    {
        return menuGo;
    }

    /// <summary>
    /// No sub view needs loading, so the coroutine ends at once.
    /// </summary>
    public IEnumerator LoadSubBuildingInfoViewCor()
    {
        yield break;
    }

    public void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount)
    {
    }

    public void OnBtnShareCoordClicked()
    {
        if (hdlOnShareCoordClicked != null)
        {
            hdlOnShareCoordClicked.Invoke();
        }
    }

    public void OnBookMarkClick()
    {
        if (hdlBtnBookmarkClicked != null)
        {
            hdlBtnBookmarkClicked.Invoke();
        }
    }

    public void OnTipBtnClicked()
    {
        // The info view is closed before the tip dialog opens.
        App.GUIMgr.MainChrome.CloseCityInfoView();
        string tipInfo = DI18n.T("hints.capital_war.fortress_tile");
        App.GUIMgr.OpenDialog(GUIDialogId.CommonInfoTip, tipInfo);
    }
}
