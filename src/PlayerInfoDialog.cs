/*
 * Shows a player's profile: identity, level and experience, alliance and glory ranks, battle
 * statistics, VIP level and top generals, all filled from one detail-info message through SetData.
 * Start registers the two glory label/icon pairs and hides the panels. SetData with null hides
 * them again; otherwise it shows them and enables the edit controls only when the shown id matches
 * the local player's id. Battle statistics go into a single PlayerInfoGroup, created the first
 * time and reused afterwards. Button handlers forward to Action fields set by the mediator.
 * GloryUIDatList holds the glory pairs, and SetGloryDat picks one of them by index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PlayerInfoDialog:GUIDialog
{
	public UILabel lblTitle;

	//操作按钮区
	public UIButton btnRename;

	public UIButton btnChangeIcon;
	public UILabel lblRename;

	public GameObject objBannerTarget;	//战旗的父节点
		
	//玩家信息
	public UISprite sprCamp;				//阵营图标
	public LoadTexture texPlyerIcon;		//头像
	
	public UIProgressBar proExp;			//经验条
	public UILabel lblExp;				//XXX/XXX
	public UILabel lblLevel;				//等级
	public UILabel lblPlayerName;		//玩家名称

	//军团信息
	public UILabel lblAllianceTag;		//所属军团
	public UILabel lblAllianceName;

	public UISprite sprGloryIcon1;
	public UILabel lblGloryName1;
	public UISprite sprGloryIcon2;
	public UILabel lblGloryName2;

	public UIButton btnEnterGlory;

	public UILabel lblUnlockCondition;
	public GameObject BriefInfo;

	public UILabel lblVIPLevel;
	public GameObject goVIP;

	public UIScrollView scrollView;
	public UISprite UnlockDot;

	/// <summary>
	/// The banner is created on the first alliance profile and then reused. mBannerFlag keeps the
	/// latest flag so the load callback applies it.
	/// </summary>
	private AllianceBanner mAlliBanner = null;
	private string mBannerFlag;

	//战绩信息
	private PlayerInfoGroup mBattleRecordInfo;

	private string mPlayerId;

	public Action hdlOnBtnRenameClicked;
	public Action hdlOnPlayerIconClicked;
	public Action hdlOnEnterGloryClicked;

	// 武将详情
	public UILabel lblTopGeneral;
	public List<GameObject> topFiveGeneralSlots;
	public GameObject topGeneralTemplate;

	public GUIAnchor BattleRecordCaption;

	public Action<string> hdlOnTopGeneralClicked;

	private GloryUIDatList mGloryUIList = new GloryUIDatList();

	// 模板
	public PlayerInfoGroup groupTemplate;

	public void SetData(proto_structs.RpPlayerDetailInfo detailInfo)
	{
		// Both glory slots are hidden first. SetGloryDat reactivates a slot only for a rank above
		// zero, so a zero rank leaves the slot hidden.
		mGloryUIList.SetAllActive(false);

		if(detailInfo == null)
		{
			SetAllActiveState(false);
			return;
		}
		SetAllActiveState(true);

		mPlayerId = detailInfo.playerId;
		//显示军团信息
		if(!string.IsNullOrEmpty(detailInfo.allianceId))
		{
			// The callback reads this field when the load completes, not when it starts, so it
			// applies whichever flag the most recent SetData stored.
			mBannerFlag = detailInfo.allianceFlag;
			if(mAlliBanner == null)
			{
				App.ResMgr.LoadAsync<GameObject>(this,
					"AllianceBanner",
					delegate(GameObject obj){
					GameObject go = GameObject.Instantiate(obj) as GameObject;
					mAlliBanner = go.GetComponent<AllianceBanner>();
					Utils.AddChildAndReset(objBannerTarget, mAlliBanner.gameObject, true, true);
					mAlliBanner.SetFlagStr(mBannerFlag);
				}
					, delegate(string err){
					Debug.LogError("###Load AllianceBanner failed: " + err);
				});
			}
			else
			{
				mAlliBanner.SetFlagStr(mBannerFlag);
			}
			Utils.SetActive(lblAllianceTag.gameObject, true);
			Utils.SetActive(lblAllianceName.gameObject, true);
			lblAllianceTag.text = "[" + detailInfo.allianceTag + "]";
			lblAllianceName.text = detailInfo.allianceName;

			// With an alliance, the feats rank goes into the second glory slot (index 1); without
			// one, it goes into the first (index 0). Both indices need Start to have registered
			// the pairs.
			mGloryUIList.SetGloryDat(1, (int)detailInfo.featsLevel);
		}
		else
		{
			Utils.SetActive(lblAllianceTag.gameObject, false);
			Utils.SetActive(lblAllianceName.gameObject, false);

			mGloryUIList.SetGloryDat(0, (int)detailInfo.featsLevel);

		}

		//按钮状态
		bool myPlayer = App.ProxyMgr.PlayerProxy.player.id == mPlayerId;
		Utils.SetActive(btnRename.gameObject, myPlayer);
		
		Utils.SetActive(btnChangeIcon.gameObject, myPlayer);
		Utils.SetActive(btnEnterGlory.gameObject, myPlayer);
		
		lblTitle.text = DI18n.T("dialog.playerinfo.title");

		if (App.ProxyMgr.PlayerProxy.player.id == mPlayerId)
		{
			// The unlock level comes from the "player_nobility" config row. Example: required
			// level 10 and own level 8 disables the glory button and shows the condition label.
			GDSKit.function_unlock data = GDSKit.function_unlock.GetInstance("player_nobility");
			proto_structs.RpPlayer p = App.ProxyMgr.PlayerProxy.player;
			Dictionary<string, object> param = new Dictionary<string, object>();
			param.Add("player_level", data.player_level);
			lblUnlockCondition.text = DI18n.T("dialog.nobility.unlock_player_level", param);

			bool not_unlock = p.level < data.player_level;

			btnEnterGlory.isEnabled = !not_unlock;
			lblUnlockCondition.gameObject.SetActive(not_unlock);
		}
		else
		{
			lblUnlockCondition.gameObject.SetActive(false);
		}

		// Refreshes the red dot after mPlayerId has been set, because that method compares against
		// it.
		UpdateUnlockGloryUI();

		texPlyerIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Middle, detailInfo.playerIcon);
		// The camp enum value is cast to int and used directly as an index into CampIcon.
		sprCamp.spriteName = RankListProxy.CampIcon[(int)detailInfo.camp];
		
		//经验值和等级
		int level = (int)detailInfo.playerLevel;
		int thisLevelExp;
		int nextLevelExp;
		
		GDSKit.player_level dat = GDSKit.player_level.GetInstance(level);
		// Config rows are read as the cumulative experience at the start of each level. Level 100
		// uses the span from level 99 to 100 instead of looking up level 101.
		if (level == 100)
		{
			GDSKit.player_level prev = GDSKit.player_level.GetInstance(level - 1);
			thisLevelExp = (int)detailInfo.playerExp - prev.player_exp;
			nextLevelExp = dat.player_exp - prev.player_exp;
		}
		else
		{
			GDSKit.player_level next = GDSKit.player_level.GetInstance(level + 1);

			// Example: level 5 starts at 1000, level 6 at 1500, experience is 1200; the label
			// shows "200/500" and the bar shows 0.4.
			thisLevelExp = (int)detailInfo.playerExp - dat.player_exp;
			nextLevelExp = next.player_exp - dat.player_exp;
		}

		lblExp.text = thisLevelExp + "/" + nextLevelExp;
		proExp.value = (float)thisLevelExp / (float)nextLevelExp;
		lblLevel.text = detailInfo.playerLevel.ToString();
		
		//玩家名称
		lblPlayerName.text = detailInfo.playerName;

		float offsetH = 0;

		// The group is created once and reused. Its SetData destroys and rebuilds the rows on
		// every call.
		if (mBattleRecordInfo == null)
		{
			mBattleRecordInfo = (Instantiate(groupTemplate.gameObject) as GameObject).GetComponent<PlayerInfoGroup>() as PlayerInfoGroup;
			Utils.AddChildAndReset(scrollView.gameObject, mBattleRecordInfo.gameObject, true, true );
			mBattleRecordInfo.transform.localPosition = new Vector3(0, offsetH, 0);
			Utils.SetActive(mBattleRecordInfo.gameObject, true);
		}

		List<PlayerInfoGroupItem.PlayerInfoData> battleRecordList = GetBattleRecordData(detailInfo);
		mBattleRecordInfo.SetData("dialog.playerinfo.battlestat", battleRecordList);
		offsetH += mBattleRecordInfo.GetHeight(battleRecordList.Count);

		lblVIPLevel.text = detailInfo.vipLevel.ToString();
		// Assigning onClick, rather than adding to it, keeps repeated SetData calls from stacking
		// handlers.
		UIEventListener.Get(goVIP).onClick = OnVIPClick;

		// 武将
		lblTopGeneral.text = DI18n.T("dialog.player_info.best_generals");
		SetTopGenerals(detailInfo.topGeneral);
	}

	/// <summary>
	/// The red dot appears only on the local player's own profile when the proxy's NeedNotify flag
	/// is true. The mediator also calls this on PlayerUpdate.
	/// </summary>
	public void UpdateUnlockGloryUI()
	{
		if(App.ProxyMgr.PlayerProxy.player.id == mPlayerId)
		{
			bool nt = (bool)App.ProxyMgr.PlayerProxy.GetGloryDat("NeedNotify");
			UnlockDot.gameObject.SetActive(nt);
		}
		else
		{
			UnlockDot.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Builds localized title/value rows in a fixed display order. Rates are percentages, and 0
	/// when there are no battles of that kind.
	/// </summary>
	List<PlayerInfoGroupItem.PlayerInfoData> GetBattleRecordData(proto_structs.RpPlayerDetailInfo detailInfo)
	{
		List<PlayerInfoGroupItem.PlayerInfoData> list = new List<PlayerInfoGroupItem.PlayerInfoData>();

		//攻击胜率
		uint attackTotal = detailInfo.attackWinTimes + detailInfo.attackLoseTimes;
		// A zero total yields 0 instead of dividing by zero. Example: 3 attack wins and 1 loss
		// give 100 * 3 / 4 = 75.
		float attackWinRate = attackTotal ==0 ? 0f:100f * detailInfo.attackWinTimes / attackTotal;
		
		//胜率
		uint allBattleTotal = detailInfo.attackWinTimes + detailInfo.attackLoseTimes +
			detailInfo.defenseWinTimes + detailInfo.defenseLoseTimes;
		float winRate = allBattleTotal==0?0: 100f * (detailInfo.attackWinTimes + detailInfo.defenseWinTimes) / allBattleTotal;
		
		//防守胜率
		uint defenseTotal = detailInfo.defenseWinTimes + detailInfo.defenseLoseTimes;
		float defenseWinRate = defenseTotal == 0? 0 : 100f * detailInfo.defenseWinTimes / defenseTotal;

		// An arena rank of 0 is displayed as "--".
		AddData(list, "dialog.playerinfo.arena_rank", detailInfo.arenaRank == 0 ? "--" : detailInfo.arenaRank.ToString());
		AddData(list, "dialog.playerinfo.killcount", detailInfo.killTroopCount.ToString());		//杀敌数(兵力)
		AddData(list, "dialog.playerinfo.losecount", detailInfo.loseTroopCount.ToString());		//损失数(兵力)
		AddData(list, "dialog.playerinfo.wintimes", (detailInfo.attackWinTimes + detailInfo.defenseWinTimes).ToString());		//胜利场数
		AddData(list, "dialog.playerinfo.losetimes", (detailInfo.attackLoseTimes + detailInfo.defenseLoseTimes).ToString());		//失败场数
		AddData(list, "dialog.playerinfo.defence.wintimes", detailInfo.defenseWinTimes.ToString());		//我方防守胜利数
		AddData(list, "dialog.playerinfo.defence.losetimes", detailInfo.defenseLoseTimes.ToString());		//我方防守失败数
		AddData(list, "dialog.playerinfo.attack.wintimes", detailInfo.attackWinTimes.ToString());		//我方攻击胜利数
		AddData(list, "dialog.playerinfo.attack.losetimes", detailInfo.attackLoseTimes.ToString());		//我方攻击失败数
		AddData(list, "dialog.playerinfo.spytimes", detailInfo.spyTimes.ToString());				//侦察次数
		AddData(list, "dialog.playerinfo.attack.winrate", Utils.ToFloatString(attackWinRate));	//攻击胜率
		AddData(list, "dialog.playerinfo.winrate", Utils.ToFloatString(winRate));				//胜率
		AddData(list, "dialog.playerinfo.defence.winrate", Utils.ToFloatString(defenseWinRate));//防守胜率
		AddData(list, "dialog.playerinfo.levelrank", detailInfo.rank.ToString());				//等级排名
		return list;
	}

	/// <summary>
	/// Only the title key is translated; the content string is stored as given.
	/// </summary>
	void AddData(List<PlayerInfoGroupItem.PlayerInfoData> list, string title, string content)
	{
		PlayerInfoGroupItem.PlayerInfoData info = new PlayerInfoGroupItem.PlayerInfoData();
		info.title = DI18n.T(title);
		info.content = content;
		list.Add(info);
	}

	/// <summary>
	/// Toggles just the widgets listed here. The unlock label, VIP, glory slots and generals are
	/// handled separately in SetData.
	/// </summary>
	void SetAllActiveState(bool state)
	{
		Utils.SetActive(lblTitle.gameObject, state);
		
		Utils.SetActive(btnRename.gameObject, state);
		Utils.SetActive(btnEnterGlory.gameObject, state);
		Utils.SetActive(btnChangeIcon.gameObject, state);
		Utils.SetActive(lblRename.gameObject, state);
		
		Utils.SetActive(texPlyerIcon.gameObject, state);
		Utils.SetActive(proExp.gameObject, state);
		Utils.SetActive(lblExp.gameObject, state);
		Utils.SetActive(lblLevel.gameObject, state);
		Utils.SetActive(lblPlayerName.gameObject, state);
		
		Utils.SetActive(lblAllianceTag.gameObject, state);
		Utils.SetActive(lblAllianceName.gameObject, state);
		Utils.SetActive(BriefInfo.gameObject, state);
	}

	/// <summary>
	/// Each slot is cleared and gets a freshly instantiated head. Slots beyond the list get a
	/// hidden head; for example, 5 slots and 3 generals hide slots 3 and 4.
	/// </summary>
	void SetTopGenerals(List<proto_structs.SimpleGeneral> topGenerals)
	{
		for(int i = 0; i < topFiveGeneralSlots.Count; i++)
		{
			foreach (SimpleGeneralHead oldHead in topFiveGeneralSlots[i].GetComponentsInChildren<SimpleGeneralHead>(true))
			{
				// The search includes inactive children, so without this check the template itself
				// would be destroyed if it sits under a slot.
				if (oldHead.gameObject != topGeneralTemplate)
				{
					GameObject.Destroy(oldHead.gameObject);
				}
			}
			var generalObj = GameObject.Instantiate(topGeneralTemplate) as GameObject;
			Utils.SetActive(generalObj, true);
			Utils.AddChildAndReset(topFiveGeneralSlots[i], generalObj, fitScale: true, resetTransform: true);

			SimpleGeneralHead generalInfo = generalObj.GetComponent<SimpleGeneralHead>();
			if (i >= topGenerals.Count)
			{
				generalInfo.Hide();
			} 
			else
			{
				generalInfo.Show();
				generalInfo.SetData(topGenerals[i]);

				//武将详情，有卡片直接打开，无则请求
				generalInfo.TopGeneralClicked = hdlOnTopGeneralClicked;
			}
		}
	}
	
	/// <summary>
	/// Registration order fixes the indices used by SetGloryDat: pair 1 becomes index 0 and pair 2
	/// becomes index 1.
	/// </summary>
	void Start()
	{
		mGloryUIList.AddFeatUIDat(lblGloryName1, sprGloryIcon1);
		mGloryUIList.AddFeatUIDat(lblGloryName2, sprGloryIcon2);
		SetAllActiveState(false);
	}
	
	void OnDestroy()
	{
		// The banner resource is unloaded only when an instance was actually created from it.
		if(mAlliBanner!=null)
		{
			App.ResMgr.Unload("AllianceBanner", typeof(GameObject));
		}

		App.ProxyMgr.GeneralProxy.ClearTopGeneralCache();
	}
	
	
	public void OnBtnRenameClicked()
	{
		if(hdlOnBtnRenameClicked!=null)
		{
			hdlOnBtnRenameClicked();
		}
	}

	public void OnPlayerIconClicked()
	{
		// The icon is visible on any profile, so the click re-checks that it is the local player's
		// own profile.
		if(hdlOnPlayerIconClicked != null && App.ProxyMgr.PlayerProxy.player.id == mPlayerId){
			hdlOnPlayerIconClicked();
		}
	}

	public void OnBtnEnterGloryClicked(){
		if(hdlOnEnterGloryClicked != null && App.ProxyMgr.PlayerProxy.player.id == mPlayerId){
			hdlOnEnterGloryClicked();
		}
	}
	
	/// <summary>
	/// Opens the VIP detail dialog no matter whose profile is shown.
	/// </summary>
	public void OnVIPClick(GameObject go)
	{
		App.GUIMgr.OpenDialog(GUIDialogId.VIPDetail);
	}

	/// <summary>
	/// The own profile opens the settings, in the event menu.
	/// </summary>
	public void OnBtnSettingClicked()
	{
		// Closes this dialog before opening the settings view; profiles of other players ignore
		// the click.
		if(App.ProxyMgr.PlayerProxy.player.id == mPlayerId){
			CloseSelf();
			App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.GameSettingView, null });
		}
	}
}

/// <summary>
/// Pairs one glory name label with its icon and clears both at construction, so nothing shows until
/// a rank is set.
/// </summary>
class GloryUIDat
{
	public UILabel mNameLbl;
	public UISprite mIcon;

	public GloryUIDat(UILabel namelbl, UISprite icon)
	{
		this.mNameLbl = namelbl;
		this.mNameLbl.text = string.Empty;
		this.mIcon = icon;
		this.mIcon.spriteName = string.Empty;
	}

	public void SetActive(bool is_active)
	{
		this.mNameLbl.gameObject.SetActive(is_active);
		this.mIcon.gameObject.SetActive(is_active);
	}
}

/// <summary>
/// Indices are the order in which pairs were added through AddFeatUIDat.
/// </summary>
class GloryUIDatList
{
	private List<GloryUIDat> mGloryList = new List<GloryUIDat>();

	public void AddFeatUIDat(UILabel lblGloryName, UISprite lblGloryIcon)
	{
		GloryUIDat dat = new GloryUIDat(lblGloryName, lblGloryIcon);
		mGloryList.Add(dat);
	}

	public void SetAllActive(bool is_active)
	{
		int len = mGloryList.Count;
		for(int i = 0;i<len;i++)
		{
			var dat = mGloryList[i];
			dat.SetActive(is_active);
		}
	}

	/// <summary>
	/// A rank of zero or below leaves the slot untouched. A positive rank activates it and looks up
	/// the rank name and icon from the player proxy.
	/// </summary>
	public void SetGloryDat(int idx, int rank)
	{	
		var dat = this.mGloryList[idx];

		if(rank>0)
		{
			dat.SetActive(true);
			
			string army_name = (string)App.ProxyMgr.PlayerProxy.GetGloryDat("RankName", rank);
			string army_icon = (string)App.ProxyMgr.PlayerProxy.GetGloryDat("RankIconS", rank);
			
			dat.mIcon.spriteName = army_icon;
			dat.mNameLbl.text = army_name;
		}
	}
}
