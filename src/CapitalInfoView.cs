/*
 * Panel for the capital tile that fills the shared city info menu and the occupation labels. The
 * mediator calls InitData once, then calls SetFortressInfo for building replies, SetMarchTime for
 * path results, OnHeartBeat on each beat and OnActivityClose when the activity ends. While the
 * capital war activity is open, the menu holds a station-or-attack item, a mass item when the
 * player has an alliance, a spectator item and a skill item; otherwise it holds only the office
 * item. Every menu rebuild also re-applies the march time, adjusted for an active capital skill,
 * to the march and mass items.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class CapitalInfoView : GUIView, ICityInfoView
{
    public CityInfoMenuItem menuItemTemp;
    public GameObject menuGo;

    //ui
    public UISprite sprCamp;
    public UISprite sprIcon;
    public GameObject sprFrame;
    public UILabel lblOccCampInfo;  
    public UILabel lblOccCampInfoTip;    
    public UILabel lblOccRemindTime;

    //callback
    public Action defenseHandle, spectatorHandle;
    public Action attackHandle;
    public Action massHandle;
    public Action skillHandler, officeHandler;

    // data
    private CityInfoMenu.CityInfoMenuItemInfo marchItemInfo;
    private CityInfoMenu.CityInfoMenuItemInfo massItemInfo;
    private CityInfoMenu.CityInfoMenuItemInfo spectatorItemInfo;

    /// <summary>
    /// -1 means no march time is known; a negative value leaves the march and mass descriptions
    /// empty.
    /// </summary>
    private int mMarchTime = -1;
    private MapTileVO mVo;
    //last received building info
    private proto_structs.RpCapitalBuildingInfo mBuildingInfo;

    public Action hdlOnShareCoordClicked;
    public Action hdlBtnBookmarkClicked;

    public void InitData(MapTileVO vo)
    {
        mVo = vo;
        // Resets the labels and icons before the menu and occupation state are drawn from whatever
        // data is currently held.
        SetDefaultDisplay();
        RefreshMenuItem();
        RefreshOccupiedInfo();        
    }

    public void SetMarchTime(int timeSecond)
    {
        mMarchTime = timeSecond;
        RefreshMenuItemMarchTime();
    }

    public void SetFortressInfo(proto_structs.RpCapitalBuildingInfo info)
    {
        mBuildingInfo = info;
        RefreshMenuItem();
        RefreshOccupiedInfo();
    }

    public void OnActivityClose()
    {
        RefreshMenuItem();
    }

    public void OnHeartBeat(object param)
    {
        // Redraws the occupation state every beat so the countdowns advance.
        RefreshOccupiedInfo();
    }

    void SetDefaultDisplay()
    {
        sprIcon.gameObject.SetActive(true);
        sprFrame.SetActive(true);
        sprCamp.gameObject.SetActive(false);

        // The main label shows the capital name from the proxy; the tip and countdown labels start
        // empty.
        lblOccCampInfo.text = App.ProxyMgr.CapitalWarProxy.GetCapitalName();
        lblOccCampInfoTip.text = string.Empty;
        lblOccRemindTime.text = string.Empty;
    }

    void RefreshOccupiedInfo()
    {
        // Server time is cast to long so it can be compared with takenAt and openAt.
        long curServerTime = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        if (mBuildingInfo != null)
        {
            // Shown as unoccupied when the defender is neutral, or while the server time is still
            // before takenAt.
            if (mBuildingInfo.defCamp == proto_structs.CampType.CAMP_TYPE_NEUTRAL || curServerTime < mBuildingInfo.takenAt)
            {
                sprCamp.gameObject.SetActive(false);
                sprIcon.gameObject.SetActive(true);
                lblOccCampInfoTip.text = DI18n.T("capital_war.tile.unoccupied");
            }
            else
            {
                sprCamp.gameObject.SetActive(true);
                sprIcon.gameObject.SetActive(false);
                // Sprite and camp text keys are built from the camp's enum number; for example,
                // camp 2 gives "login_camp2".
                sprCamp.spriteName = "login_camp" + ((int)mBuildingInfo.defCamp);
                var arg = new Dictionary<string, object>();
                arg.Add("campName", DI18n.T("common.camp" + ((int)mBuildingInfo.defCamp)));
                lblOccCampInfoTip.text = DI18n.T("border_fortress.tile.occupied", arg);
            }
        }
    
        // With no building info yet, or with a neutral defender, the countdown label is left
        // unchanged.
        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            if (mBuildingInfo != null && mBuildingInfo.defCamp != proto_structs.CampType.CAMP_TYPE_NEUTRAL)
            {
                // Counts down to takenAt and hides the label once the server time passes it. For
                // example, takenAt 1000 with the time at 940 shows 60 seconds, formatted. At
                // exactly takenAt the label still shows 0.
                if (curServerTime > mBuildingInfo.takenAt)
                {
                    lblOccRemindTime.gameObject.SetActive(false);
                }
                else
                {
                    lblOccRemindTime.gameObject.SetActive(true);
                    string time = TimeFormatter.FormatH2M2S2Trim((int)(mBuildingInfo.takenAt - curServerTime));
                    var arg = new Dictionary<string, object>();
                    arg.Add("camp", DI18n.T("common.camp" + ((int)mBuildingInfo.defCamp)));
                    lblOccRemindTime.text = DI18n.T("dialog.capital_war.occuping_time", arg) + time;
                }
            }
        }
        else
        {
            var info = App.ProxyMgr.CapitalWarProxy.ActivityInfo;
            if (info != null)
            {
                lblOccRemindTime.gameObject.SetActive(true);
                string time = null;
                // Outside the activity the label counts down to openAt, and shows "--" once that
                // moment has passed.
                if (info.openAt < curServerTime)
                {
                    time = "--";
                }
                else
                {
                    time = TimeFormatter.FormatH2M2S2Trim((int)(info.openAt - curServerTime));
                }
                lblOccRemindTime.text = DI18n.T("border_fortress.tile.start_in") + time;
            }
        }
    }

    /// <summary>
    /// Rebuilds the whole menu list and replaces every item in the shared city info menu.
    /// </summary>
    void RefreshMenuItem()
    {
        bool isActivityOpen = App.ProxyMgr.CapitalWarProxy.IsActivityOpen;
        List<CityInfoMenu.CityInfoMenuItemInfo> menuList = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        if (isActivityOpen)
        {
            bool isUnlock = App.ProxyMgr.CapitalWarProxy.IsUnlock;
            string spriteName = "button.station";
            string icon = "icon_btn_defense";
            Action callback = defenseHandle;

            proto_structs.CampType ownerCamp = App.ProxyMgr.PlayerProxy.player.campType;
            // Attack is offered only when a non-neutral camp other than the player's own holds the
            // building; otherwise the item stays as station with the defense callback.
            bool canAttack = mBuildingInfo != null && mBuildingInfo.defCamp != proto_structs.CampType.CAMP_TYPE_NEUTRAL && mBuildingInfo.defCamp != ownerCamp;
            if (canAttack)
            {
                spriteName = "button.attack";
                icon = "icon_btn_attack";
                callback = attackHandle;
            }

            // When unlocked the hint is a single space; when locked it shows the required player
            // level.
            string str = " ";
            if (!isUnlock)
            {
                var attr = new Dictionary<string, object>();
                attr.Add("player_level", App.ProxyMgr.CapitalWarProxy.UnlockPlayerLevel);
                str = DI18n.T("dialog.capital_war.main.unlock_level", attr);
            }

            // isActivityOpen is always true in this branch, so only the unlock state decides
            // whether the march item can be used.
            marchItemInfo = new CityInfoMenu.CityInfoMenuItemInfo(
                spriteName,
                icon,
                null, //hover spr
                callback, //callback
                null, //unlock frame
                isUnlock && isActivityOpen, //can open?
                null,
                str, // hint desc
                null);

            if (App.ProxyMgr.AllianceProxy.HasAlliance())
            {
                massItemInfo = new CityInfoMenu.CityInfoMenuItemInfo("button.mass", "icon_btn_massatk", null,
                    massHandle, null, isUnlock && isActivityOpen, null, str, null);
            }
            else
            {
                // Cleared so that RefreshMenuItemMarchTime skips the mass item.
                massItemInfo = null;
            }

            spectatorItemInfo = new CityInfoMenu.CityInfoMenuItemInfo("button.spectator", "icon_btn_spectator", null,
                spectatorHandle, null, isActivityOpen, null, string.Empty, null);

            // The skill item is usable only when the war is unlocked and a building reply has been
            // received.
            var skillItem = new CityInfoMenu.CityInfoMenuItemInfo("botton.capital_war.capital.skill", "icon_btn_capital_skill", null,
                    skillHandler, null, CheckSkillActiveAction(), null, string.Empty, null);

            menuList.Add(marchItemInfo);
            if (massItemInfo != null)
            {
                menuList.Add(massItemInfo);
            }
            menuList.Add(spectatorItemInfo);
            menuList.Add(skillItem);
        }
        else
        {
            var item = new CityInfoMenu.CityInfoMenuItemInfo("button.capital_leader", "icon_btn_capital_office",
                null, officeHandler, null, true, null, string.Empty, null);
            menuList.Add(item);

            // Nulling these leaves RefreshMenuItemMarchTime with nothing to update while the
            // activity is closed.
            marchItemInfo = null;
            massItemInfo = null;
            spectatorItemInfo = null;
        }
        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(menuList);
        RefreshMenuItemMarchTime();
    }

    void RefreshMenuItemMarchTime()
    {
        int runTime = mMarchTime;
        // While lastUseAt plus the skill duration is still after the server time, the skill
        // changes the march time. The owning camp's skill shortens it, clamped at 0, and any other
        // camp's skill lengthens it. For example, 300 with a 60 reduction gives 240, and a 400
        // reduction gives 0.
        if (mBuildingInfo != null && mBuildingInfo.skill != null && 
            (ulong)(mBuildingInfo.skill.lastUseAt + (long)App.ProxyMgr.CapitalWarProxy.CapitalSkillDurationTime) > App.ProxyMgr.ApplicationProxy.CurrentServerTime)
        {
            if (mBuildingInfo.skill.camp == App.ProxyMgr.PlayerProxy.player.campType)
            {
                runTime -= App.ProxyMgr.CapitalWarProxy.CapitalSkillMarchTimeReduceTime;
                runTime = Mathf.Max(0,runTime);
            }
            else
            {
                runTime += App.ProxyMgr.CapitalWarProxy.CapitalSkillMarchTimeAddTime;
            }
        }

        if (marchItemInfo != null)
        {
            marchItemInfo.menuDesc = string.Empty;
            // The raw mMarchTime decides whether a time is shown, so a -1 stays hidden even after
            // a skill adjustment.
            if (mMarchTime >= 0)
            {
                marchItemInfo.menuDesc = DI18n.T("common.march_time") + TimeFormatter.FormatH2M2S2Trim(runTime);
            }
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(marchItemInfo);
        }
        if (massItemInfo != null)
        {
            massItemInfo.menuDesc = string.Empty;
            if (mMarchTime >= 0)
            {
                massItemInfo.menuDesc = DI18n.T("common.march_time") + TimeFormatter.FormatH2M2S2Trim(runTime);
            }
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(massItemInfo);
        }
    }

    //______________________________________________________________________
    //  CityInfoMenu Interface
    //

    public UnityEngine.Object GetMenuItemTemplate()
    {
        return menuItemTemp;
    }

    public GameObject GetMenuGo()
    {
        return menuGo;
    }

    public IEnumerator LoadSubBuildingInfoViewCor()
    {
        // There is no sub building view to load, so the coroutine ends immediately.
        yield break;
    }

    public void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount)
    {

    }

    /////////////////////////////////////////////////////////////

    public void OnBtnShareCoordClicked() 
    {
        // Both handlers are set by the mediator and are checked for null before they are called.
        if (hdlOnShareCoordClicked != null)
        {
            hdlOnShareCoordClicked();
        }
    }

    public void OnBookMarkClick()
    {
        if (hdlBtnBookmarkClicked != null)
            hdlBtnBookmarkClicked();
    }
    public void OnTipBtnClicked()
    {
        // Closes the tile panel before opening the capital war rules dialog.
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.OpenDialog(GUIDialogId.CapitalWarRule);
    }

    private bool CheckSkillActiveAction()
    {
        return App.ProxyMgr.CapitalWarProxy.IsUnlock && mBuildingInfo != null;
    }
}
