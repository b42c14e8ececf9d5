/*
 * Shows a city-war town tile: its name and level, coordinate, influence, base buff and skill bonus
 * from the city_war config, and either the holding alliance's flag or an unoccupied marker.
 * InitData must run first, because it sets the tile, the building record and the config that the
 * display, menu and tip-button code read. Menu items are built here but call delegates that the
 * mediator assigns. The mediator pushes the march time back through SetMarchTime, which rewrites
 * the descriptions of the march and mass items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using common;

public class MapCityWarBuildingInfoView : GUIView, ICityInfoView
{
    public CityInfoMenuItem menuItemTemp;
    public GameObject menuGo;
    public UILabel lblTownName;
    public UILabel lblCoord;
    public UILabel lblOccInfo;
    public AllianceBanner allianceFlag;
    public UISprite sprNotOcc;
    public UISprite sprNotOccBg;
    public UILabel lblBuffTitle;
    public UILabel lblBuffName;
    public UILabel lblTechTitle;
    public UILabel lblTechName;
    public UILabel lblTechDesc;
    public UISprite sprTechIcon;

    /// <summary>
    /// Last march time received from the mediator; an empty string means no time is shown.
    /// </summary>
    private string mMarchTime = string.Empty;
    /// <summary>
    /// Config row set in SetDefaultDisplay and read again by OnTipBtnClicked.
    /// </summary>
    private GDSKit.city_war gdsCityWar;
    public Action marchHandle;
    public Action massHandle;
    public Action abandonHandler;
    /// <summary>
    /// These items are kept so RefreshMenuItemMarchTime can update them in place after the menu is
    /// built.
    /// </summary>
    private CityInfoMenu.CityInfoMenuItemInfo marchItemInfo;
    private CityInfoMenu.CityInfoMenuItemInfo massItemInfo;
    private MapTileVO mVo;
    private MapCityWarBuilding mBuildingInfo;
    public Action hdlOnShareCoordClicked;
    public Action hdlBtnBookmarkClicked;
    public Action OnSpectatorHandler;
    public void InitData(MapTileVO vo)
    {
        this.mVo = vo;
        TileData tile = App.ProxyMgr.MapProxy.GetTileData(mVo.coord);
        // If the tile or its building record is missing, mBuildingInfo keeps whatever value it
        // already had.
        if (tile != null && tile.cityWarBuilding != null)
        {
            this.mBuildingInfo = tile.cityWarBuilding;
        }

        this.SetDefaultDisplay();
        this.RefreshOccupiedInfo();
        this.RefreshMenuItem();
    }

    public void SetMarchTime(string time)
    {
        this.mMarchTime = time;
        this.RefreshMenuItemMarchTime();
    }

    private void SetDefaultDisplay()
    {        
        Coord cityRefCoord = CityWarProxy.GetTownMainCoord(mVo);
        gdsCityWar = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(cityRefCoord);
        // The translated town name is followed by the level, for example " Lv3" for level 3.
        lblTownName.text = DI18n.T("city_war.name." + gdsCityWar.city_war_id) + " Lv" + gdsCityWar.city_level;
        lblCoord.text = mVo.coord.ToString();
        lblOccInfo.text = DI18n.T("dialog.city_power") + ":" + gdsCityWar.city_influence.ToString();
        this.lblBuffTitle.text = DI18n.T("dialog.city_war.buff");
        this.lblTechTitle.text = DI18n.T("dialog.city_war.tech");
        this.sprTechIcon.spriteName = gdsCityWar.city_buff_icon;
        GDSKit.buff_table tempBuff = GDSKit.buff_table.GetInstance(gdsCityWar.city_base_buff);
        string buffType = tempBuff.buff_type;
        // When CheckBuffShowType is true the value is shown as a percent, so 0.15 becomes "15%";
        // otherwise the raw value is printed.
        string valueStr = BuffDataProxy.CheckBuffShowType(tempBuff) ? (tempBuff.buff_value * 100f).ToString() + "%" : tempBuff.buff_value.ToString();
        this.lblBuffName.text = DI18n.T("dialog.city_war.tech.desc_" + buffType) + " " + valueStr;
        buffType = string.Empty;
        // Type 1 reads the skill bonus from buff_table and type 2 from general_skill_effect. For
        // any other type, buffType stays empty and valueStr keeps the base buff's text.
        if (gdsCityWar.city_skill_buff_id.type == 1)
        {
            GDSKit.buff_table tempBuffS = GDSKit.buff_table.GetInstance(gdsCityWar.city_skill_buff_id.id);
            buffType = tempBuffS.buff_type;
            valueStr = BuffDataProxy.CheckBuffShowType(tempBuffS) ? (tempBuffS.buff_value * 100f).ToString() + "%" : tempBuffS.buff_value.ToString();
        }
        else if (gdsCityWar.city_skill_buff_id.type == 2)
        {
            GDSKit.general_skill_effect tempGs = GDSKit.general_skill_effect.GetInstance(gdsCityWar.city_skill_buff_id.id);
            buffType = tempGs.skill_effect_desc;
            valueStr = BuffDataProxy.CheckBuffShowType(tempGs) ? (tempGs.value * 100f).ToString() + "%" : tempGs.value.ToString();
        }
        // Both the name key and the description key are built from buffType.
        this.lblTechName.text = DI18n.T("dialog.city_war.tech.name_" + buffType);
        this.lblTechDesc.text = DI18n.T("dialog.city_war.tech.desc_" + buffType) + " " + valueStr;
    }

    private void RefreshOccupiedInfo()
    {
        // A non-empty alliance id on the building shows that alliance's flag and hides the
        // unoccupied sprites.
        if (mBuildingInfo != null && !string.IsNullOrEmpty(mBuildingInfo.allianceId))
        {
            this.allianceFlag.gameObject.SetActive(true);
            this.sprNotOcc.gameObject.SetActive(false);
            this.sprNotOccBg.gameObject.SetActive(false);
            this.allianceFlag.SetFlagStr(mBuildingInfo.allianceFlag);
        }
        else
        {
            this.allianceFlag.gameObject.SetActive(false);
            this.sprNotOcc.gameObject.SetActive(true);
            this.sprNotOccBg.gameObject.SetActive(true);
        }
        
    }

    public UnityEngine.Object GetMenuItemTemplate()
    {
        return this.menuItemTemp;
    }

    public UnityEngine.GameObject GetMenuGo()
    {
        return this.menuGo;
    }

    public IEnumerator LoadSubBuildingInfoViewCor()
    {
        yield break;
    }

    public void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount)
    {
    }
    

    public void RefreshMenuItem()
    {
        List<CityInfoMenu.CityInfoMenuItemInfo> menuInfos = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        bool haveAlliance = App.ProxyMgr.AllianceProxy.HasAlliance();
        // isOwnBuilding compares buildingAid with the player's alliance, while isTownOwner
        // compares allianceId, so the two flags can differ.
        bool isOwnBuilding = this.mBuildingInfo != null && this.mBuildingInfo.buildingAid == App.ProxyMgr.PlayerProxy.player.allianceId;
        bool isTownOwner = this.mBuildingInfo != null && this.mBuildingInfo.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId;
        string attackStopName = "button.attack";
        string attackIconName = "icon_btn_attack";
        string massStopName = "button.mass";
        // In the player's own building, the attack and mass items become station and mass-station,
        // with a defense icon.
        if (haveAlliance && isOwnBuilding)
        {
            attackStopName = "button.station";
            attackIconName = "icon_btn_defense";
            massStopName = "button.mass_station";
        }
        // A single space is the default description; RefreshMenuItemMarchTime replaces it whenever
        // the player has an alliance.
        string attackDesc = " ";
        if(!haveAlliance)
        {
            attackDesc = DI18n.T("dialog.city_war.no_alliance");
        }
        // Both items take haveAlliance as their flag argument, so their state follows alliance
        // membership.
        marchItemInfo = new CityInfoMenu.CityInfoMenuItemInfo(attackStopName, attackIconName, null, marchHandle, null, haveAlliance, null, attackDesc);
        massItemInfo = new CityInfoMenu.CityInfoMenuItemInfo(massStopName, "icon_btn_massatk", null, massHandle, null, haveAlliance, null, attackDesc);

        // The station-info item is always added and always comes first.
        menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.station_info", "icon_btn_search", null, OnSpectatorClick, null, true, null, string.Empty));
        menuInfos.Add(marchItemInfo);
        menuInfos.Add(massItemInfo);

        bool isAllianceAdmin = App.ProxyMgr.PlayerProxy.player.allianceTitle == AllianceTitle.ALLIANCE_TITLE_LEADER;
        // Yielding the town is offered only to an alliance leader whose alliance holds the town.
        if(haveAlliance && isAllianceAdmin && isTownOwner)
        {
            menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.yield_city", "icon_btn_redirect", null, abandonHandler, null, true, null, string.Empty));
        }
        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(menuInfos);
        // Re-applies the stored march time to the items that were just created.
        this.RefreshMenuItemMarchTime();
    }

    private void RefreshMenuItemMarchTime()
    {
        // Without an alliance nothing is updated, so the no-alliance description stays on both
        // items.
        if(App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            if (this.marchItemInfo != null)
            {
                // The description becomes the translated march-time label followed by mMarchTime,
                // or empty when no time is stored.
                this.marchItemInfo.menuDesc = string.Empty;
                if (!string.IsNullOrEmpty(this.mMarchTime))
                {
                    this.marchItemInfo.menuDesc = DI18n.T("common.march_time") + this.mMarchTime;
                }
                App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(this.marchItemInfo);
            }
            if (this.massItemInfo != null)
            {
                this.massItemInfo.menuDesc = string.Empty;
                if (!string.IsNullOrEmpty(this.mMarchTime))
                {
                    this.massItemInfo.menuDesc = DI18n.T("common.march_time") + this.mMarchTime;
                }
                App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(this.massItemInfo);
            }
        }
    }

    public void OnBtnShareCoordClicked()
    {
        if (this.hdlOnShareCoordClicked != null)
        {
            hdlOnShareCoordClicked();
        }
    }

    public void OnBookMarkClick()
    {
        if (this.hdlBtnBookmarkClicked != null)
        {
            hdlBtnBookmarkClicked();
        }
    }

    public void OnTipBtnClicked()
    {
        // Reads gdsCityWar, so InitData must have run before this.
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.EventMgr.PostLuaEvent("OpenFirstCaptureTownRuleLayout", gdsCityWar.city_war_id);
    }

    private void OnSpectatorClick()
    {
        if (this.OnSpectatorHandler != null)
        {
            this.OnSpectatorHandler();
        }
    }
}
