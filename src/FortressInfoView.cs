/*
 * Shows the details panel for a border-fortress map tile: its name, the camp holding it,
 * occupation progress, round countdowns, the fortress buff, and the action menu beneath it.
 * InitData must run first, because it stores the tile, its fortress id and the maximum occupation
 * time that later rendering depends on. SetFortressInfo then takes the server's fortress state and
 * picks a layout by round phase and holder. It caches that state so that OnHeartBeat can refresh
 * only the timers and UpdateSelf can redraw everything. It also rebuilds the menu through
 * RefreshMenuItem, whose item infos SetMarchTime later edits in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class FortressInfoView : GUIView, ICityInfoView
{
    public TooltipBtn tipBtn;
    public CityInfoMenuItem menuItemTemp;
    public GameObject menuGo;
	
    public UISprite sprCamp;

    public UISprite sprIcon;
    public GameObject sprFrame;
	
	public GameObject occInfoObj;
    public GameObject notOccInfoObj;
    public UISprite sprProgressFront;

    public UIProgressBar progressBar;

    public UILabel lbOccCurrTime;
    public UILabel lbOccTotalTime;

    public UILabel lbOccCampInfo;
    public UILabel lbOccCampInfoTip;
    public UILabel lbOccRemindTime;
	
	public UILabel lbNotOccCampInfo;
	public UILabel lbNotOccCampInfoTip;
	public UILabel lbNotOccRemindTime;

    public UILabel lbBuffTitle;
    public UISprite sprBuffIcon;
    public UILabel lbBuffName;
    public UILabel lbBuffDesc;

    /// <summary>
    /// The "my" or "other" variant of each camp colour is chosen by comparing the player's camp
    /// with the fortress's takenBy.
    /// </summary>
    public Color myCampProgressColor;
    public Color otherCampProgressColor;

    public Color myCampTexColor;
    public Color otherCampTexColor;

    public Color timePrefixColor;
    public Color timeStrColor;
    
    public Color notOccTexColor;
    public Color campNameColor;

    /// <summary>
    /// Normal is used during a round and for a neutral fortress in cooldown; finish is used when a
    /// camp holds the fortress in cooldown.
    /// </summary>
    public Color normalBuffDescColor;
    public Color finishBuffDescColor;
    
    /// <summary>
    /// Denominator of the occupation progress bar. It stays at 1200 unless InitData finds the
    /// configured parameter.
    /// </summary>
    private ulong maxOccTime = 1200;
    private string fortressId = string.Empty;

    /// <summary>
    /// -1 means not yet read; the LevelLimit property fills it lazily on first use.
    /// </summary>
    private int levelLimit = -1;

    /// <summary>
    /// The menu infos receive these delegates by value when built, so handlers assigned after
    /// InitData or SetFortressInfo only reach the menu on the next rebuild.
    /// </summary>
    public Action defenseHandle;
    
    public Action spectatorHandle;

    public Action attackHandle;

    public Action massHandle;

    /// <summary>
    /// Kept after the menu is built so SetMarchTime can rewrite their descriptions and push them
    /// back to the menu.
    /// </summary>
    private CityInfoMenu.CityInfoMenuItemInfo firstItemInfo;
	private CityInfoMenu.CityInfoMenuItemInfo massItemInfo;
	private CityInfoMenu.CityInfoMenuItemInfo spectatorItemInfo;

    /// <summary>
    /// Last state passed to SetFortressInfo; OnHeartBeat and UpdateSelf do nothing while it is
    /// null.
    /// </summary>
    private proto_structs.FrontierFortress fortressInfo;

    private MapTileVO vo;

    /// <summary>
    /// Cache filled by GetFortressName on first use.
    /// </summary>
    private string _fortressName = string.Empty;

    private bool isOccupied;

    public System.Action hdlOnShareCoordClicked;
    public System.Action hdlBtnBookmarkClicked;
    
    public FortressInfoView()
    {

    }

    /// <summary>
    /// Resets the panel to the unoccupied layout before any server state arrives and installs a
    /// default two-item menu.
    /// </summary>
    public void InitData(MapTileVO vo)
    {
        this.vo = vo;

        fortressId = this.vo.GetStrongholdGDS().tile_id;

        occInfoObj.SetActive(false);
        notOccInfoObj.SetActive(true);

        sprIcon.gameObject.SetActive(true);
        sprFrame.SetActive(true);
        sprCamp.gameObject.SetActive(false);

        tipBtn.msg = DI18n.T("hints.border_fortress.tile");

        if (GDSKit.parameter.HasInstance("fortress_occupied_time"))
        {
            // The configured value is scaled by 60, so a setting of 20 gives 1200, the same as the
            // default.
            maxOccTime = Convert.ToUInt64(GDSKit.parameter.GetInstance("fortress_occupied_time").parameter_value) * 60;
        }
        lbOccTotalTime.text = TimeFormatter.FormatH2M2S2Trim((int)maxOccTime);

        SetMenuItems();
    }

    private void SetMenuItems()
    {
		// Both items are built with the enabled flag false, so the default menu stays inactive
		// until RefreshMenuItem replaces it.
		firstItemInfo = new CityInfoMenu.CityInfoMenuItemInfo("button.station", "icon_btn_defense", null, defenseHandle, null, false, null, string.Empty, null);
		spectatorItemInfo = new CityInfoMenu.CityInfoMenuItemInfo("button.spectator", "icon_btn_spectator", null, spectatorHandle, null, false, null, string.Empty, null);
        
		List<CityInfoMenu.CityInfoMenuItemInfo> allMenuItemInfo = 
			new List<CityInfoMenu.CityInfoMenuItemInfo>{firstItemInfo,spectatorItemInfo};

        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(allMenuItemInfo);
    }

    public UnityEngine.Object GetMenuItemTemplate()
    {
        return menuItemTemp;
    }

    public GameObject GetMenuGo()
    {
        return menuGo;
    }

    /// <summary>
    /// Finishes immediately, so a caller iterating this coroutine gets no steps.
    /// </summary>
    public IEnumerator LoadSubBuildingInfoViewCor()
    {
        yield break;
    }

    public void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount)
    {
        
    }

    private void SetProgressValue(float value)
    {
        progressBar.value = value;
    }

    /// <summary>
    /// Fills the buff block from the rule keyed by fortressTitle. If no rule exists, only the title
    /// is set and the name, description and icon keep whatever they showed before.
    /// </summary>
    private void SetBuffItem(string fortressTitle)
    {
        lbBuffTitle.text = DI18n.T("border_fortress.tile.buff.title");

        var fortressRuleGDS = GDSKit.border_fortress_rule.GetInstance(fortressTitle);

        if (fortressRuleGDS == null)
            return;
		
        
        Dictionary<string, object> dicParams = new Dictionary<string, object>();
        // The description template receives the computed buff value under the "buff_value" key.
        dicParams.Add("buff_value" , BuffDataProxy.GetFortressBuffValue(fortressRuleGDS));
        lbBuffDesc.text = DI18n.T("border_fortress." + fortressTitle + ".buff.desc" , dicParams);
        lbBuffName.text = DI18n.T("border_fortress." + fortressTitle + ".buff.name");
        sprBuffIcon.spriteName = fortressRuleGDS.buff_icon;
    }

    /// <summary>
    /// Static unoccupied layout. It does not store fortressInfo, so heartbeats change nothing until
    /// SetFortressInfo is called.
    /// </summary>
    public void SetFortressBaseInfo(string fortressTile)
    {
        SetBuffItem(fortressTile);
        occInfoObj.SetActive(false);
        notOccInfoObj.SetActive(true);
        lbNotOccCampInfo.text = DI18n.T("border_fortress.tile.unoccupied");
        lbNotOccRemindTime.text = string.Empty;
    }

    public void SetFortressInfo(proto_structs.FrontierFortress fortress)
    {
        // A null state leaves the panel, the cache and the menu untouched.
        if (fortress == null)
            return;

        fortressInfo = fortress;

        proto_structs.CampType myCamp = App.ProxyMgr.PlayerProxy.player.campType;

        //占领阶段
        if (fortress.roundBegin)
        {
            // In an active round the buff description always uses the normal colour, whoever holds
            // the fortress.
            lbBuffDesc.color = normalBuffDescColor;
            if (fortress.takenBy != proto_structs.CampType.CAMP_TYPE_NEUTRAL)
            {
                string campTexColorPrefix = string.Empty;
                sprIcon.gameObject.SetActive(false);

                sprCamp.gameObject.SetActive(true);
                sprCamp.spriteName = GetCampSprName(fortress.takenBy);

                // The player's own camp gets the "my" colours for both the progress bar fill and
                // the occupied text.
                if (myCamp == fortress.takenBy)
                {
                    sprProgressFront.color = myCampProgressColor;
                    campTexColorPrefix = Utils.Color2NGUIPrefix(myCampTexColor);
                }
                else
                {
                    sprProgressFront.color = otherCampProgressColor;
                    campTexColorPrefix = Utils.Color2NGUIPrefix(otherCampTexColor);
                }

                occInfoObj.SetActive(true);
                notOccInfoObj.SetActive(false);

                // Seconds until the round ends. For example, roundTime 1000 and server time 940
                // give 60. Math.Abs turns a passed deadline into a positive count, so server time
                // 1010 shows 10.
                int endLeftTime = Math.Abs((int)(fortress.roundTime - App.ProxyMgr.ApplicationProxy.CurrentServerTime));

                string endLeftTimeStr = TimeFormatter.FormatH2M2S2Trim(endLeftTime);
                endLeftTimeStr = Utils.Color2NGUIPrefix(timeStrColor) + endLeftTimeStr;



                // Seconds since the holder took the fortress, measured from ffTakenAt.
                int currOccTime = Math.Abs((int)(App.ProxyMgr.ApplicationProxy.CurrentServerTime - fortress.ffTakenAt));
                // With maxOccTime 1200 and currOccTime 300 the bar shows 0.25.
                progressBar.value = currOccTime / (float)maxOccTime;

                lbOccCurrTime.text = Utils.Color2NGUIPrefix(timeStrColor) + TimeFormatter.FormatH2M2S2Trim(currOccTime);

                string endInTexPrefix = DI18n.T("border_fortress.tile.end_in");
                endInTexPrefix = Utils.Color2NGUIPrefix(timePrefixColor) + endInTexPrefix;
                lbOccRemindTime.text = endInTexPrefix + endLeftTimeStr;

                Dictionary<string, object> dicParams = new Dictionary<string, object>();
                dicParams.Add("campName", DI18n.T(("common.camp" + (int)fortress.takenBy)));
                
                string campInfo = campTexColorPrefix + DI18n.T("border_fortress.tile.occupied" , dicParams);
                // The fortress name goes on the main label and the coloured "occupied by" text
                // goes on the tip label below it.
                lbOccCampInfo.text = GetFortressName(fortressId);

                lbOccCampInfoTip.text = campInfo;
            }
            else
            {
                // Round running but nobody holds the fortress: the generic icon and unoccupied
                // panel are shown, with the time left in the round.
                sprIcon.gameObject.SetActive(true);
                sprCamp.gameObject.SetActive(false);

                occInfoObj.SetActive(false);
                notOccInfoObj.SetActive(true);

                lbNotOccCampInfo.text = GetFortressName(fortressId);

                lbNotOccCampInfoTip.text = Utils.Color2NGUIPrefix(notOccTexColor) + DI18n.T("border_fortress.tile.unoccupied");


                string endInTexPrefix = DI18n.T("border_fortress.tile.end_in");
                endInTexPrefix = Utils.Color2NGUIPrefix(timePrefixColor) + endInTexPrefix;
                int endLeftTime = Math.Abs((int)(fortress.roundTime - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
                string endLeftTimeStr = TimeFormatter.FormatH2M2S2Trim(endLeftTime);
                endLeftTimeStr = Utils.Color2NGUIPrefix(timeStrColor) + endLeftTimeStr;
                lbNotOccRemindTime.text = endInTexPrefix+ endLeftTimeStr;

            }

        }
        //冷却阶段
        else
        {
            // Cooldown always uses the unoccupied panel, even when a camp still holds the
            // fortress; only the camp icon and tip text show the holder.
            occInfoObj.SetActive(false);
            notOccInfoObj.SetActive(true);

            ////操作CampInfo
            if (fortress.takenBy != proto_structs.CampType.CAMP_TYPE_NEUTRAL)
            {
                Dictionary<string, object> dicParams = new Dictionary<string, object>();
                dicParams.Add("campName", DI18n.T(("common.camp" + (int)fortress.takenBy)));
                string campTexColorPrefix = string.Empty;
                if (myCamp == fortress.takenBy)
                {
                    campTexColorPrefix = Utils.Color2NGUIPrefix(myCampTexColor);
                }
                else
                {
                    campTexColorPrefix = Utils.Color2NGUIPrefix(otherCampTexColor);
                }
                string fortressName = GetFortressName(fortressId);
                
                lbNotOccCampInfo.text = fortressName;
                lbNotOccCampInfoTip.text = campTexColorPrefix + DI18n.T("border_fortress.tile.occupied", dicParams);

                sprCamp.gameObject.SetActive(true);

                sprCamp.spriteName = GetCampSprName(fortress.takenBy);
                sprIcon.gameObject.SetActive(false);

                lbBuffDesc.color = finishBuffDescColor;
            }
            else
            {
                string fortressName = GetFortressName(fortressId);
                lbNotOccCampInfo.text = fortressName;
                lbNotOccCampInfoTip.text = Utils.Color2NGUIPrefix(notOccTexColor) + DI18n.T("border_fortress.tile.unoccupied");


                sprCamp.gameObject.SetActive(false);
                sprIcon.gameObject.SetActive(true);
            
                lbBuffDesc.color = normalBuffDescColor;
            }

            // In cooldown roundTime is the next round's start, so the label reads "start in"
            // rather than "end in".
            int startLeftTime = Math.Abs((int)(fortress.roundTime - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
            string startLeftTimeStr = TimeFormatter.FormatH2M2S2Trim(startLeftTime);
            startLeftTimeStr = Utils.Color2NGUIPrefix(timeStrColor) + startLeftTimeStr;
            string startInTexPrefix = Utils.Color2NGUIPrefix(timePrefixColor) + DI18n.T("border_fortress.tile.start_in");
            lbNotOccRemindTime.text = startInTexPrefix + startLeftTimeStr;
        }
        
        if (fortress != null)
        {
            // Rebuilds the menu so its enabled flags and labels follow the phase and holder just
            // rendered.
            RefreshMenuItem(fortress);
        }
    }

    private void OnClickTip(GameObject go)
    {
        // Shows the same hint text that InitData assigns to tipBtn.
        App.GUIMgr.OpenConfirmation(DI18n.T("hints.border_fortress.tile") , null);
    }

    /// <summary>
    /// Forwards to the handler only when one is assigned; otherwise the click does nothing.
    /// </summary>
    public void OnBtnShareCoordClicked()
    {
        if (null != hdlOnShareCoordClicked)
        {
            hdlOnShareCoordClicked();
        }
    }

    public void OnBookMarkClick()
    {
        if (null != hdlBtnBookmarkClicked)
        {
            hdlBtnBookmarkClicked();
        }
    }

    /// <summary>
    /// Refreshes only time-dependent text and progress from the cached state. Layout changes
    /// between phases or holders need UpdateSelf or a new SetFortressInfo call.
    /// </summary>
    public void OnHeartBeat(System.Object param)
    {
        if (fortressInfo != null)
        {
            if (fortressInfo.roundBegin)
            {
                if (fortressInfo.takenBy != proto_structs.CampType.CAMP_TYPE_NEUTRAL)
                {
                    int endLeftTime = Math.Abs((int)(fortressInfo.roundTime - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
                    string endLeftTimeStr = TimeFormatter.FormatH2M2S2Trim(endLeftTime);
                    endLeftTimeStr = Utils.Color2NGUIPrefix(timeStrColor) + endLeftTimeStr;
                
                    int currOccTime = Math.Abs((int)(App.ProxyMgr.ApplicationProxy.CurrentServerTime - fortressInfo.ffTakenAt));
                    progressBar.value = currOccTime / (float)maxOccTime;
                    lbOccCurrTime.text = TimeFormatter.FormatH2M2S2Trim(currOccTime);

                    string endInTexPrefix = DI18n.T("border_fortress.tile.end_in");
                    endInTexPrefix = Utils.Color2NGUIPrefix(timePrefixColor) + endInTexPrefix;

                    lbOccRemindTime.text = endInTexPrefix + endLeftTimeStr;
                }
                else
                {
                    // The panels are switched on every tick here, so this branch also corrects a
                    // layout left from an occupied state.
                    occInfoObj.SetActive(false);
                    notOccInfoObj.SetActive(true);
                    
                    string endInTexPrefix = DI18n.T("border_fortress.tile.end_in");
                    endInTexPrefix = Utils.Color2NGUIPrefix(timePrefixColor) + endInTexPrefix;
                    int endLeftTime = Math.Abs((int)(fortressInfo.roundTime - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
                    string endLeftTimeStr = TimeFormatter.FormatH2M2S2Trim(endLeftTime);
                    endLeftTimeStr = Utils.Color2NGUIPrefix(timeStrColor) + endLeftTimeStr;
                    lbNotOccRemindTime.text = endInTexPrefix + endLeftTimeStr;
                }
            }
            else
            {
                int startLeftTime = Math.Abs((int)(fortressInfo.roundTime - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
                string startLeftTimeStr = TimeFormatter.FormatH2M2S2Trim(startLeftTime);
                startLeftTimeStr = Utils.Color2NGUIPrefix(timeStrColor) + startLeftTimeStr;
                string startInTexPrefix = DI18n.T("border_fortress.tile.start_in");
                startInTexPrefix = Utils.Color2NGUIPrefix(timePrefixColor) + startInTexPrefix;
                lbNotOccRemindTime.text = startInTexPrefix + startLeftTimeStr;
            }
        }
    }
    
    /// <summary>
    /// Builds the menu items from three conditions: the player meets the level limit, a round is
    /// running, and the fortress tile belongs to the player's camp. The main and mass items are
    /// enabled only when all three hold; the spectator item is enabled whenever a round is running.
    /// </summary>
    private void RefreshMenuItem(proto_structs.FrontierFortress fortress)
    {
        // For example, a limit of 10 with the player at level 9 gives false.
        bool lvLimitStatus = (int)App.ProxyMgr.PlayerProxy.player.level >= LevelLimit;

		bool isRoundBegin = fortress.roundBegin;

        MapTileVO tile = App.ProxyMgr.MapProxy.GetTile(fortress.ffPos.x,fortress.ffPos.y);

        bool campStatus = false;

        // If the tile at the fortress position is not loaded or is not a stronghold, campStatus
        // stays false, so the camp-limit text is shown and the action items are disabled.
        if (tile != null && tile.type == MapTileType.Stronghold)
        {
            campStatus = BorderFortressProxy.IsMyCampFortress(tile.GetStrongholdGDS().tile_id);
        }

        string firstMenuNameKey = "button.station";
		string massMenuNameKey = "button.mass_station";
        string firsticonName = "icon_btn_defense";
        System.Action firstOnClickBtnHandle = defenseHandle;

        //if is not my tile
        proto_structs.CampType campType = App.ProxyMgr.PlayerProxy.player.campType;
		// Only a fortress held by a different, non-neutral camp switches the main item to attack;
		// neutral or own fortresses keep the station action.
		bool notMyFortress = fortress.takenBy != proto_structs.CampType.CAMP_TYPE_NEUTRAL && fortress.takenBy != campType;

        if (notMyFortress)
        {
            firstMenuNameKey = "button.attack"; 
            firsticonName = "icon_btn_attack";
			massMenuNameKey = "button.mass";

			firstOnClickBtnHandle = attackHandle;
        }
       
        // Priority for the description: the camp limit first, then the level limit. When every
        // condition passes during a round, a nonzero count of own squads replaces both. Otherwise
        // a single space is kept.
        string desc = " ";

        if (!campStatus)
        {
            desc = DI18n.T("border_fortress.tile.camp_lim");
        }
        else if (lvLimitStatus == false)
        {
            Dictionary<string, object> dicParams = new Dictionary<string, object>();
            dicParams.Add("fortress_level_limit" , LevelLimit.ToString());
            desc = DI18n.T("border_fortress.warfare.level_lim" , dicParams);
        }
		
		if(isRoundBegin && lvLimitStatus && campStatus)
		{
			int marchFortressCount = GetMarchFortressCount();
			if(marchFortressCount > 0)
			{

				Dictionary<string, object> dicParams = new Dictionary<string, object>();
				dicParams.Add("my_squads_num" , marchFortressCount);
				desc = DI18n.T("border_fortress.tile.my_squads" , dicParams);
			}
		}
        
		firstItemInfo = new CityInfoMenu.CityInfoMenuItemInfo(firstMenuNameKey, firsticonName, null, firstOnClickBtnHandle, null, lvLimitStatus && isRoundBegin && campStatus
			, null, desc, null);

		// The mass item exists only for players in an alliance. It shares the main item's enabled
		// flag and description.
		if(App.ProxyMgr.AllianceProxy.HasAlliance())
		{
			massItemInfo = new CityInfoMenu.CityInfoMenuItemInfo(massMenuNameKey, "icon_btn_massatk", null, massHandle, null, lvLimitStatus && isRoundBegin && campStatus
														   , null, desc, null);
		}else
		{
			massItemInfo = null;
		}

		spectatorItemInfo = new CityInfoMenu.CityInfoMenuItemInfo("button.spectator", "icon_btn_spectator", null, spectatorHandle, null,
                                                                  isRoundBegin,null, string.Empty, null);


		// Order is main item, optional mass item, then spectator.
		List<CityInfoMenu.CityInfoMenuItemInfo> allMenuInfo = new List<CityInfoMenu.CityInfoMenuItemInfo>{firstItemInfo};
		if(massItemInfo != null)
		{
			allMenuInfo.Add (massItemInfo);
		}
		allMenuInfo.Add (spectatorItemInfo);

        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(allMenuInfo);
    }

	/// <summary>
	/// Counts the player's march teams that are not idle and whose march starts or ends at this
	/// panel's tile coordinate. The stronghold check on src or dst comes first, and the count is 0
	/// while vo is null.
	/// </summary>
	private int GetMarchFortressCount()
    {
       List<proto_structs.MarchTeam> mts = App.ProxyMgr.MarchTeamProxy.GetAllMarchTeam();
       int count = 0;
       for (int i = 0; i < mts.Count; i++)
       {
           proto_structs.MarchTeam mt = mts[i];

            // Teams without a matching march are skipped.
            MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(mt.marchTeamId);
			if (march != null)
            {
				if(IsFortressCoord(march.src) || IsFortressCoord(march.dst))
                {
                    if (mt.status != proto_structs.MarchTeamStatus.TEAM_IDLE)
                    {
                        if (vo != null)
                        {
                            if (march.src.Equals(vo.coord) || march.dst.Equals(vo.coord))
                            {
                                count += 1;
                            }
                        }
                    }
                }
                
            }
            
        }
        return count;
    }

    /// <summary>
    /// Read from config once and cached in levelLimit. A missing parameter falls back to 1.
    /// </summary>
    private int LevelLimit
    {
        get
        {
            if (levelLimit < 0)
            {
                if (GDSKit.parameter.HasInstance("fortress_level_limit"))
                {
                    levelLimit = Convert.ToInt32(GDSKit.parameter.GetInstance("fortress_level_limit").parameter_value);
                }
                else
                {
                    levelLimit = 1;
                }
            }

            return levelLimit;
        }
    }

    private string GetCampSprName(CampType camp)
    {
        // A camp whose enum value is 2 maps to the sprite "login_camp2".
        return "login_camp" + (int)camp;
    }

    private bool IsFortressCoord(Coord c)
    {
        MapTileVO tile = App.ProxyMgr.MapProxy.GetTile(c);
        if (tile != null && tile.type == MapTileType.Stronghold)
            return true;
        return false;
    }

    /// <summary>
    /// Full redraw from the cached state, which also rebuilds the menu.
    /// </summary>
    public void UpdateSelf()
    {
        if (fortressInfo != null)
        {
            SetFortressInfo(fortressInfo);
        }
    }

	/// <summary>
	/// Sets the march time display
	/// </summary>
	/// <param name="time">string or null, null or empty for no time</param>
	public void SetMarchTime(string time)
	{
		if(firstItemInfo != null)
		{
			// The description is cleared first, so a null or empty time removes a previous march
			// time. A non-empty time replaces the text RefreshMenuItem put there.
			firstItemInfo.menuDesc = string.Empty;
			if(!string.IsNullOrEmpty(time))
			{
				//设置行军时间
				firstItemInfo.menuDesc = DI18n.T("common.march_time") + time;
			}
			// Each edited item is pushed to the menu on its own; items that were never built are
			// left alone.
			App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(firstItemInfo);
		}

		if(massItemInfo != null)
		{
			massItemInfo.menuDesc = string.Empty;
			if(!string.IsNullOrEmpty(time))
			{
				massItemInfo.menuDesc = DI18n.T("common.march_time") + time;
			}
			App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(massItemInfo);
		}
		
	}

    /// <summary>
    /// Returns an empty string for an empty id. Otherwise it localises and colours the name once
    /// and then serves the cache, so later calls return the first name whatever id they pass.
    /// </summary>
    private string GetFortressName(string fortressTile)
    {
        if (string.IsNullOrEmpty(fortressTile))
            return string.Empty;


        if (string.IsNullOrEmpty(_fortressName))
        {
            _fortressName = DI18n.T("border_fortress." + fortressTile + ".name");
            _fortressName = Utils.Color2NGUIPrefix(campNameColor) + _fortressName;
        }

        return _fortressName;
    }
}
