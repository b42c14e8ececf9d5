/*
 * Drives a Unity dialog that shows the player's squad and an enemy squad side by side before a
 * battle, along with their power totals, per-slot buffs, attack and sweep buttons, and their
 * costs. Init must run first. It decides which screen side belongs to the player from the battle
 * type, builds ten slot units and ten buff widgets per side, and fills the fixed captions.
 * SetTeam, ClearTeams and the highlight, buff-effect and head-mask methods then work on the two
 * slot lists Init built, indexed by team position. SetCanAttack, the sweep setters,
 * UpdateGameLevelInfo and UpdateWall adjust the panels according to the stored battle type. Button
 * clicks are forwarded to caller-assigned delegates.
 */
using GDSKit;
using proto_structs;
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_enums;

public class PVESquadInfoDialog : GUIDialog
{
	/// <summary>
	/// Slots per side. Init creates exactly this many slot units and buff widgets for each side, so
	/// valid team positions run from 0 to 9.
	/// </summary>
	private const int SQUAD_UNIT_COUNT = 10;
    public UILabel lblTroopRevive;
	public UIButton btnAttack;
	public UILabel lblAttack;
	public UILabel lblAttackExplanation;  // 不可进攻的时候的提示信息
	public UIButton buttonCoord;
	public GameObject objAttackConsume;
	public UILabel lblMarchTime;
	public UILabel lblEnergy;
	public UIButton btnSweep;
	public UILabel lblSweep;
	public GameObject objSweepLimited;
	public UILabel lblSweepVipOpenLevel;
	public UISprite sprSweepVipOpenLevel;				
	public UILabel lblSweepLimited;
	public GameObject objSweepDetailInfo;
	public UILabel lblSweepOwnReel;
	public UILabel lblSweepOwnReelCount;
	public GameObject objSweepConsume;
	public GameObject objSweepEnergy;
	public UILabel lblSweepEnergyConsume;
	public UILabel lblSweepReelConsume;

    #region 战力
    //我方左侧， 敌方 右侧
    public UILabel lblLeftFixPower;
    public UILabel lblLeftPower;

    public UILabel lblRightFixPower;
    public UILabel lblRightPower;
    #endregion

    public Transform leftSquadUnits;
    public Transform rightSquadUnits;

    /// <summary>
    /// Side aliases pointing at either the left or the right widgets, chosen in Init by battle
    /// type. The rest of the class writes through these rather than through the left and right
    /// fields.
    /// </summary>
    private UILabel lblMyFixPower;
    private UILabel lblMyPower;
    private UILabel lblEnemyFixPower;
    private UILabel lblEnemyPower;
    private Transform mySquadUnits;
    private Transform enemySquadUnits;

    /// <summary>
    /// True only for GameLevel, where the player's squad sits on the right. The player's slots
    /// receive this value and the enemy's slots receive its negation, in both SetCurState and
    /// PutGeneralInSquadUnit.
    /// </summary>
    private bool isMeDefender = false;
    
    public UIPanel marchingHint;
	public UILabel lblMarchingHint;
    public GameObject consumeInfoObj;
   
    /// <summary>
    /// Seconds passed to ShowEffect by SetBuffEffect.
    /// </summary>
    public float buffEffectTime = 2f;
    public GameObject upgradBuffEffectPrefab;
    public GameObject reduceBuffEffectPrefab;
    public GameObject troopsRelation;

	public GameObject squadUnitPrefab;
	public PVESquadInfoBuff squadBuffTemplate;
    
	/// <summary>
	/// Slot units in creation order, so list index equals team position. They stay null until Init
	/// runs, so SetTeam, ClearTeams and the highlight methods depend on Init having been called.
	/// </summary>
	private List<SquadUnit> mSquadUnitList;
	private List<SquadUnit> eSquadUnitList;
	/// <summary>
	/// One buff widget per slot, filled in the same order as the slot lists.
	/// </summary>
	public List<PVESquadInfoBuff> mBuffs;
	public List<PVESquadInfoBuff> eBuffs;
	public HashSet<int> hightLightableSquadAreaIndices;	// 可选中(效果明显)的拉线区域

    public GameObject pveInfoRoot;//对superpve的界面更改
    public UILabel lblSuperPveAttackTip;//还可挑战次数
    public UILabel lblSuperPveAttackTimes;//还可挑战次数的次数
    public UILabel lblSuperPveLimitTip;//道具限制的次数
    public UILabel lblSuperPveLimitTimes;//道具限制的次数

    public GameObject gamelevelInfoRoot;//通关奖励
    public UILabel gamelevelRewardName;
    public GameObject gamelevelRewardParent;
    public GameObject dropItemTemplate;
    public UILabel attackNeedPlayerLv;
    public GameObject wallParent;
    private GameObject wallTmp;//对象池优化代码，由于0.6倍比例的红色路障，不能用Dropitem里的对象池，这里需特殊处理

    /// <summary>
    /// Set by Init. It drives the side layout, the energy-cost labels, sweep energy visibility, the
    /// game-level panels and the event posted on close.
    /// </summary>
    private SquadInfoType battleType;
	private int pvelevel;
	public PVESquadInfoDialog ()
	{
		 // Indices 5 and 9 are left out, so HighlightSquadArea never selects those two slots.
		 hightLightableSquadAreaIndices = new HashSet<int>{
											0,1,2,3,4,
											6,7,8
											};
	}
	/// <summary>
	/// isMass only switches the attack button caption between the mass and attack texts.
	/// </summary>
	public void Init(SquadInfoType battleType, int pveLevel, bool isMass)
	{
		this.battleType = battleType;
		this.pvelevel = pveLevel;
		mSquadUnitList = new List<SquadUnit>(SQUAD_UNIT_COUNT);
		eSquadUnitList = new List<SquadUnit>(SQUAD_UNIT_COUNT);
		mBuffs = new List<PVESquadInfoBuff>();
		eBuffs = new List<PVESquadInfoBuff>();
		GameObject go;
		SquadUnit so;
		GameObject posNode;

        // Locked positions are read once here and applied to the same index on both sides inside
        // the loop below.
        var teamProxy = App.ProxyMgr.MarchTeamProxy;
        List<int> lockedSquadPos = teamProxy.GetLockedSquadPosition();
        // Example: GameLevel makes lblMyPower point at lblRightPower and mySquadUnits at
        // rightSquadUnits, and sets isMeDefender to true. Every other type keeps the player on the
        // left.
        if(battleType == SquadInfoType.GameLevel)
        {
            lblMyFixPower = lblRightFixPower;
            lblMyPower = lblRightPower;
            lblEnemyFixPower = lblLeftFixPower;
            lblEnemyPower = lblLeftPower;
            mySquadUnits = rightSquadUnits;
            enemySquadUnits = leftSquadUnits;
            isMeDefender = true;
        }
        else
        {
            lblMyFixPower = lblLeftFixPower;
            lblMyPower = lblLeftPower;
            lblEnemyFixPower = lblRightFixPower;
            lblEnemyPower = lblRightPower;
            mySquadUnits = leftSquadUnits;
            enemySquadUnits = rightSquadUnits;
        }
        if (battleType == SquadInfoType.GameLevel)
        {
            lblTroopRevive.gameObject.SetActive(true);
            lblTroopRevive.text = DI18n.T("dialog.game_level.troop_recovery_desc");
        }
        else if (battleType == SquadInfoType.AllianceBoss)
        {
            lblTroopRevive.gameObject.SetActive(true);
            lblTroopRevive.text = DI18n.T("dialog.alliance_boss.troop_recovery_desc");
        }
        else
        {
            lblTroopRevive.gameObject.SetActive(false);
        }

        // The loop is 1-based because the child nodes are named "squadUnit1" to "squadUnit10". The
        // stored position is zero-based, so the node "squadUnit3" yields position 2 at list index
        // 2.
        for (int i = 1; i <= SQUAD_UNIT_COUNT; i++)
		{
			go = UnityEngine.Object.Instantiate(squadUnitPrefab) as GameObject;
			posNode = mySquadUnits.FindChild("squadUnit" + i).gameObject;
            PVESquadInfoBuff prefab = GameObject.Instantiate<PVESquadInfoBuff>(squadBuffTemplate).GetComponent<PVESquadInfoBuff>();
            Utils.SetActive(prefab.gameObject, true);
			mBuffs.Add(prefab);
			// The buff widget and the unit share the same position node, each reset to that node's
			// local transform.
			Utils.AddChildAndReset(posNode, prefab.gameObject);
			Utils.AddChildAndReset(posNode, go);
			go.transform.localRotation = Quaternion.Euler(0, 0, 35);
			so = go.GetComponent<SquadUnit>();
            // Only the player's slots become drag sources and drop targets and get a named FTE
            // trigger. The enemy slots below skip these steps.
            so.SetHeadDragleable();
			App.GUIMgr.AddDropable(DragDropController.DragType.Generals, so);
            App.GUIMgr.AddDraggable(DragDropController.DragType.Generals, so);
			so.name = "squadUnit" + i;
			FTEMask.AddTrigger(so.name, so.gameObject, -1);
			mSquadUnitList.Add(so);
			so.position = (uint)(i - 1);
            // The enemy slot at the same index reuses this flag, which comes from the player's
            // locked positions.
            bool isAtLockedPos = lockedSquadPos.Contains(i - 1);
            so.SetCurState(SquadUnit.SquadUnitState.EMPTY, null, isAtLockedPos, null, 0, isMeDefender, 0, false);

			var uiPanel = so.gerHeadInBattle.GetComponent<UIPanel>();
            // Copies the panel's depth into its sortingOrder.
            uiPanel.sortingOrder = uiPanel.depth;
            
            go = UnityEngine.Object.Instantiate(squadUnitPrefab) as GameObject;
			posNode = enemySquadUnits.FindChild("squadUnit" + i).gameObject;
			PVESquadInfoBuff prefab2 = GameObject.Instantiate<PVESquadInfoBuff>(squadBuffTemplate).GetComponent<PVESquadInfoBuff>();
            Utils.SetActive(prefab2.gameObject, true);
            eBuffs.Add(prefab2);
			Utils.AddChildAndReset(posNode, prefab2.gameObject);
			Utils.AddChildAndReset(posNode, go);
			go.transform.localRotation = Quaternion.Euler(0, 0, 35);
			so = go.GetComponent<SquadUnit>();
			eSquadUnitList.Add(so);
			so.position = (uint)(i - 1);
            so.SetCurState(SquadUnit.SquadUnitState.EMPTY, null, isAtLockedPos, null, 0, !isMeDefender, 0, false);

		    uiPanel = so.gerHeadInBattle.GetComponent<UIPanel>();
            uiPanel.sortingOrder = uiPanel.depth;
        }

		// The buff widgets were just activated, so this hides their contents until buffs are set.
		ResetBuffs();

        lblMyFixPower.text = DI18n.T("common.team_power");
        lblEnemyFixPower.text = DI18n.T("dialog.pve_squad.power");

        lblAttack.text = isMass ? DI18n.T("button.mass") : DI18n.T("common.attack");
        lblMarchingHint.text = DI18n.T("errors.marchteam_can_not_be_edited");
        lblSweepOwnReel.text = DI18n.T("dialog.sweep.own_ticket");
        lblSweep.text = DI18n.T("button.sweep");
        lblSweepLimited.text = DI18n.T("dialog.sweep.unlock");

        // The energy labels are filled only for Pve and SuperPve; other types leave them
        // untouched. The sweep label shows the same cost as an attack.
        if(battleType == SquadInfoType.Pve)
		{
			lblEnergy.text = PveProxy.GetEnergyCostPVE(MapTileType.PVE, pveLevel).ToString();
			lblSweepEnergyConsume.text = PveProxy.GetEnergyCostPVE(MapTileType.PVE, pveLevel).ToString();
		}
		else if (battleType == SquadInfoType.SuperPve)
		{
        	lblEnergy.text = PveProxy.GetEnergyCostPVE(MapTileType.SuperPVE,pveLevel).ToString();
			lblSweepEnergyConsume.text = PveProxy.GetEnergyCostPVE(MapTileType.SuperPVE,pveLevel).ToString();
		}
		// A sweep always shows a cost of one reel.
		lblSweepReelConsume.text = 1.ToString();
		
		// An empty string hides the march-time label.
		SetMarchTime(string.Empty);

		FTEMask.AddTrigger("PveSpaceInfoDialogAttackButton", btnAttack.gameObject, 2);
		FTEMask.AddTrigger("PveSpaceInfoDialogArmRelation", troopsRelation.gameObject, -1);
    }

    /// <summary>
    /// Replaces the enemy power caption that Init set, so call it after Init.
    /// </summary>
    public void SetAllianceBossPowerPrefix()
    {
        lblEnemyFixPower.text = DI18n.T("dialog.alliance_boss_power");
    }
    /// <summary>
    /// 根据生成的team
    /// </summary>
    /// <param name="team"></param>
    /// <param name="isMine"></param>
    /// <param name="generalPos">团里武将的gid和team位置,如果有这参数便不根据team.location里的位置</param>
    public void SetTeam(MarchTeam team, bool isMine = false, Dictionary<string, int> generalPos = null)
	{
        // A null team only zeroes that side's power label and returns. The slots keep whatever a
        // previous call placed in them.
        if (team == null)
        {
            if (isMine)
            {
                lblMyPower.text = "0";
            }
            else
            {
                lblEnemyPower.text = "0";
            }
            return;
        }
        // First every slot on the chosen side is emptied. Locked positions pass the full argument
        // set with the locked flag and the side's defender value; the others use the short
        // overload.
        List<int> lockedSquadPos = App.ProxyMgr.MarchTeamProxy.GetLockedSquadPosition();

		List<SquadUnit> squads = isMine ? mSquadUnitList : eSquadUnitList;
		for ( int i = 0; i < squads.Count; i++ )
		{
			var so = squads[i];
			if ( so == null )
				continue;

			var pos = (int)so.position;
		    if (lockedSquadPos.Contains(pos))
		    {
                so.SetCurState(SquadUnit.SquadUnitState.EMPTY, null, true, null, 0, isMine ? isMeDefender : !isMeDefender, 0, false);
		    }
		    else
		    {
                so.SetCurState(SquadUnit.SquadUnitState.EMPTY);
            }
            so.SetIsEnemy(!isMine);
		}
		
		if ( team.generalList != null ) {
			foreach ( var general in team.generalList ) {
				// generalPos, when given, is looked up by general.id, and a missing id throws
				// KeyNotFoundException. The result indexes squads directly, so it must lie in
				// 0..9. For example, teamPosition 4 fills the node "squadUnit5".
				int pos = -1;
                if (generalPos != null)
				    pos = generalPos[general.id];
                else
				    pos = general.teamPosition;
				squads[pos].PutGeneralInSquadUnit(general, isMine ? isMeDefender : !isMeDefender, isMine);
                //敌军调红
			    if (!isMine)
			    {
                    // Enemy generals get color style 100 and a red head background. For
                    // AllianceBoss, the troop-level sprite is also cleared.
                    squads[pos].SetColorStype(100f);
                    GeneralHeadInUI ghiu = squads[pos].GetComponentInChildren<GeneralHeadInUI>();
                    ghiu.sprBg.color = GeneralHeadInUI.flagColorRed;
                    if (battleType == SquadInfoType.AllianceBoss)
                    {
                        ghiu.sprTroopLeve.spriteName = string.Empty;
                    }
                    squads[pos].SetIsEnemy(true); 
				}
            }
		}

        // The power label shows team.power unchanged.
        if (isMine)
        {
            lblMyPower.text = team.power.ToString();
        }
        else
        {
            lblEnemyPower.text = team.power.ToString();
        }
	}

    /// <summary>
    /// Empties each slot on one side and keeps its locked flag. Unlike SetTeam, it leaves the power
    /// labels and the enemy flag alone.
    /// </summary>
    public void ClearTeams(bool isMine = true)
    {
        List<SquadUnit> squads = isMine ? mSquadUnitList : eSquadUnitList;
        var lockedSquadPos = App.ProxyMgr.MarchTeamProxy.GetLockedSquadPosition();
        foreach (var squadUnit in squads)
        {
            bool isAtLockedPos = lockedSquadPos.Contains((int) squadUnit.position);
            squadUnit.SetCurState(SquadUnit.SquadUnitState.EMPTY, null, isAtLockedPos, null, 0, isMine ? isMeDefender : !isMeDefender, 0, false);
        }
    }
    /// <summary>
    /// 高亮效果明显的拉线区域
    /// </summary>
    public void HighlightSquadArea()
	{
		// Works on the player's side only and selects those indices found in
		// hightLightableSquadAreaIndices.
		for (int i = 0; i < mSquadUnitList.Count; i++)
		{
			if (hightLightableSquadAreaIndices.Contains(i))
			{
				mSquadUnitList[i].Select();
			}
		}
	}

	public void CancelHighlightSquadArea()
	{
		// Cancels selection on every player slot, including the ones HighlightSquadArea skipped.
		for (int i = 0; i < mSquadUnitList.Count; i++)
		{
			mSquadUnitList[i].CancelSelect();
		}
	}
    /// <summary>
    /// 隐藏所有Buff信息
    /// </summary>
	public void ResetBuffs()
	{
		foreach (var buff in mBuffs)
		{
			buff.HideAll();
		}

		foreach (var buff in eBuffs)
		{
			buff.HideAll();
		}
	}

	public void SetBuffEffect(int teamPos, GameObject effGo)
	{
		// teamPos indexes the player's list directly and must lie in 0..9. The effect lasts
		// buffEffectTime seconds.
		mSquadUnitList[teamPos].ShowEffect(effGo, buffEffectTime);
	}

	public void RemoveBuffEffect(int teamPos)
	{
		mSquadUnitList[teamPos].RemoveEffect();
	}

    public void SetCanAttack(SquadInfoType type, bool canAttack, string explanation, int pveLevel)
    {
        // The explanation label appears only when attacking is blocked and the type is not
        // GameLevel. The consume panel is always hidden for SuperPve and otherwise follows
        // canAttack.
        btnAttack.isEnabled = canAttack;
        GameObject lblGo = lblAttackExplanation.gameObject;
        //充值开启后，改成是否能挑战显示文字描述，目前只有游戏关卡用，以后其他需要也可以加，注意国际化
        Utils.SetActive(lblGo, type != SquadInfoType.GameLevel && !canAttack);
        if (type == SquadInfoType.SuperPve)
        {
            Utils.SetActive(objAttackConsume, false);
        }
        else
        {
            Utils.SetActive(objAttackConsume, canAttack);
        }

        // When attacking is blocked, the coordinate button is wired to jump to the nearest
        // SuperPVE tile for any battle type. GameLevel additionally shows the player level
        // required by the current mission's game_level entry.
        if (!canAttack)
        {
            lblAttackExplanation.text = explanation;
            UIEventListener.Get(buttonCoord.gameObject).onClick = OnJumpToNearestSuperPVE;
            Utils.SetActive(pveInfoRoot,false);
            if (type == SquadInfoType.GameLevel)
            {
                attackNeedPlayerLv.gameObject.SetActive(true);
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("player_level", GDSKit.game_level.GetInstance(App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel()).need_play_level.ToString());
                attackNeedPlayerLv.text = DI18n.T("dialog.game_level.need_player_level", param);
            }
            else
            {
                attackNeedPlayerLv.gameObject.SetActive(false);
            }
        }
        else if (type == SquadInfoType.SuperPve)
        {
            // SuperPve with attacking allowed shows this level's remaining attacks and the daily
            // remaining count. Counts above zero get one color tag, and zero or below gets the
            // other.
            Utils.SetActive(pveInfoRoot,true);
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("level", pveLevel);
            int AttackLeft = App.ProxyMgr.PveProxy.GetSuperPveLeftAttackTimesByLv(pveLevel);
            if (AttackLeft > 0)
            {
                lblSuperPveAttackTimes.text = "[f0c067]"+ App.ProxyMgr.PveProxy.GetSuperPveLeftAttackTimesByLv(pveLevel);
            }
            else
            {
                lblSuperPveAttackTimes.text = "[fa7800]" + App.ProxyMgr.PveProxy.GetSuperPveLeftAttackTimesByLv(pveLevel);
            }
            lblSuperPveAttackTip.text = DI18n.T("dialog.super_pve_atk_num", param);
            Dictionary<string, object> param1 = new Dictionary<string, object>();
            // The VIP level shown is looked up from the player's vipExperience.
            GDSKit.vip gds = App.ProxyMgr.VIPProxy.GetGds(App.ProxyMgr.PlayerProxy.player.vipExperience);
            param1.Add("level", gds.vip_level);
            param1.Add("number", App.ProxyMgr.PveProxy.SuperPveLeftAttackTimes.dayLeft);
            lblSuperPveLimitTip.text = DI18n.T("dialog.super_pve_atk_num_all", param1);
            int AllLeft = App.ProxyMgr.PveProxy.SuperPveLeftAttackTimes.dayLeft;
            if (AllLeft > 0)
            {
                lblSuperPveLimitTimes.text = "[f0c067]"+AllLeft;
            }
            else
            {
                lblSuperPveLimitTimes.text = "[fa7800]" + AllLeft;
            }
        }
        else
        {
            Utils.SetActive(pveInfoRoot,false);
        }
    }

    private void OnJumpToNearestSuperPVE(GameObject go)
    {
        // The target level is the SuperPve raid progress plus one; for example, a progress of 7
        // searches for level 8. The camp of the city's own tile is stored in FTEUtils.campInt
        // before the lookup.
        Coord myCoord = App.ProxyMgr.CityProxy.city.Coord();
        int camp = App.ProxyMgr.MapProxy.GetTile(myCoord).camp;
        int curSuperPveLevel = App.ProxyMgr.RaidRecordProxy.SuperPveRaidProcess + 1;
        //获取玩家阵营
        FTEUtils.campInt = camp;
        Coord NearestSuperPveMap = OfflineDataHooker.NearestSuperPVECoord(myCoord, curSuperPveLevel);
        // The dialog closes before navigating. Inside the map scene, the camera moves to the tile
        // after the city info view closes; otherwise the scene switches to the map with a
        // FocusOnTile argument.
        App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo);
        //跳转界面
        if (App.SceneMgr.IsInMapScene)
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
            MapView.Current.MoveTo(NearestSuperPveMap);
        }
        else
        {
            SceneMap.EnterArg arg = new SceneMap.EnterArg();
            arg.action = SceneMap.EnterArg.Action.FocusOnTile;
            arg.coord = NearestSuperPveMap;
            GameUtils.SwitchToMapScene(arg);
        }
    }
    public void SetMarchTime(string timeStr)
	{
		lblMarchTime.text = timeStr;
		// The label is shown only for a non-empty string.
		Utils.SetActive(lblMarchTime.gameObject, !string.IsNullOrEmpty(timeStr));
	}
    /// <summary>
    /// 隐藏扫荡
    /// </summary>
	public void SetSweepHide(bool hasSweepFunc)
	{
        // The sweep button and its panels are always hidden. The consume info stays visible only
        // when hasSweepFunc is true and the type is not SuperPve.
        Utils.SetActive(btnSweep.gameObject,false);
        Utils.SetActive(objSweepDetailInfo, false);
        Utils.SetActive(objSweepLimited.gameObject, false);
        if (!hasSweepFunc)
        {
            Utils.SetActive(consumeInfoObj, false);
        }else
        {
            if (battleType == SquadInfoType.SuperPve)
            {
                Utils.SetActive(consumeInfoObj, false);
            }
            else
            {
                Utils.SetActive(consumeInfoObj, true);
            }

        }
    }
    /// <summary>
    /// 扫荡受限制
    /// </summary>
    /// <param name="openVipLevel"></param>
	public void SetSweepLimited(int openVipLevel)
	{
        // Shows the sweep button disabled with the limited panel, and writes the VIP level needed
        // to unlock it.
        Utils.SetActive(btnSweep.gameObject, true);

        Utils.SetActive(objSweepDetailInfo, false);
        Utils.SetActive(objSweepConsume, false);
        Utils.SetActive(objSweepLimited, true);
        btnSweep.isEnabled = false;

	    lblSweepVipOpenLevel.text = openVipLevel.ToString();
        var vipGds = App.ProxyMgr.VIPProxy.GetGds(openVipLevel);

    }
    /// <summary>
    /// 扫荡消耗的显示
    /// </summary>
    /// <param name="sweepReelCount"></param>
	public void SetSweepInfo(int sweepReelCount)
	{
	    // Shows an enabled sweep button with the owned reel count. The energy part is hidden for
	    // SuperPve, because a SuperPve sweep shows no energy cost.
	    Utils.SetActive(btnSweep.gameObject, true);
        Utils.SetActive(objSweepDetailInfo, true);
        Utils.SetActive(objSweepConsume, true);
        if (battleType == SquadInfoType.SuperPve)
        {
            Utils.SetActive(objSweepEnergy, false);
        }
        else
        {
            Utils.SetActive(objSweepEnergy, true);
        }
		
		Utils.SetActive(objSweepLimited.gameObject, false);
        btnSweep.isEnabled = true;
		
		lblSweepOwnReelCount.text = sweepReelCount.ToString();

        // Refreshes the SuperPve daily-limit caption the same way SetCanAttack does.
        Dictionary<string, object> param1 = new Dictionary<string, object>();
        GDSKit.vip gds = App.ProxyMgr.VIPProxy.GetGds(App.ProxyMgr.PlayerProxy.player.vipExperience);
        param1.Add("level", gds.vip_level);
        param1.Add("number", App.ProxyMgr.PveProxy.SuperPveLeftAttackTimes.dayLeft);
        lblSuperPveLimitTip.text = DI18n.T("dialog.super_pve_atk_num_all", param1);
    }
    /// <summary>
    /// 点击背包按钮后，让所有武将遮罩显示
    /// 在UIInput里作为打开背包前的回调被调用，把不用通过拖拽发上阵信号的武将头像加上遮罩，避免误认为可上阵
    /// </summary>
    public void HideAllGeneraSquadHead(IDraggable sender)
    {
        // 遮罩脚本依赖draggable，这样可以剔除掉自己，能让剩余的突出表现
        SquadUnit drag = null;
        // The sender resolves to a SquadUnit either directly or as the parent of a
        // GeneralHeadInUI. A null sender or any other type leaves drag null, so every player slot
        // is masked. Enemy slots are never masked here.
        if (sender != null)
        {
            if (sender is SquadUnit)
            {
                drag = sender as SquadUnit;
            }
            else if (sender is GeneralHeadInUI)
            {
                drag = (sender as GeneralHeadInUI).GetComponentInParent<SquadUnit>();
            }
        }

        if (mSquadUnitList !=null)
            for (int i = 0; i < mSquadUnitList.Count; i++)
            {
                if (mSquadUnitList[i] != null && mSquadUnitList[i] != drag)
                {
                    mSquadUnitList[i].HideHead();
                }
            }        
    }
    /// <summary>
    /// 关界面的时候，把掩蔽去掉，关闭后会记一次阵容，若头像显示着掩蔽，会影响最阵型
    /// </summary>
    public void ShowAllGeneralSquadHead()
    {
        // Unmasks both sides. Unlike the hiding method, it has no per-slot null check.
        if (mSquadUnitList != null)
            for (int i = 0; i < mSquadUnitList.Count; i++)
            {
                mSquadUnitList[i].ShowHead();
            }
        if (eSquadUnitList != null)
            for (int i = 0; i < eSquadUnitList.Count; i++)
            {
                eSquadUnitList[i].ShowHead();
            }
    }

    public void UpdateGameLevelInfo()
    {
        // For GameLevel, one DropItem is created for each victory reward in the game_level entry
        // at pvelevel, scaled to 0.7. The grid is then asked to reposition.
        if (battleType == SquadInfoType.GameLevel)
        {
            gamelevelInfoRoot.SetActive(true);
            gamelevelRewardName.text = DI18n.T("dialog.game_level.challenge_victory_rewards");
            GDSKit.game_level gds = GDSKit.game_level.GetInstance(pvelevel);
            for (int i = 0; i < gds.game_level_victory_reward.Length; ++i)
            {
                var reward = gds.game_level_victory_reward[i];
                var dropItemVO = DropItemVO.CreatDropItemVO((proto_structs.ItemType)reward.reward_type, reward.reward_name, reward.reward_quantity, DropItemVO.DropStyle.CountBelowIcon);
                GameObject prefab = Instantiate(dropItemTemplate) as GameObject;
                Utils.AddChildAndReset(gamelevelRewardParent, prefab);
                prefab.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
                prefab.GetComponent<DropItem>().SetData(dropItemVO);
            }
            gamelevelRewardParent.GetComponent<UIGrid>().repositionNow = true;
        }
        else
        {
            gamelevelInfoRoot.SetActive(false);
        }
    }
    /// <summary>
    /// 对象池优化代码，由于0.6倍比例的红色路障，不能用Dropitem里的对象池，这里需特殊处理
    /// </summary>
    public void UpdateWall()
    {
        // Only GameLevel shows a wall. The first call loads "WallInLayout" asynchronously, caches
        // it in wallTmp and instantiates it in the callback. Later calls instantiate from the
        // cache, and a load error is only logged.
        if (battleType == SquadInfoType.GameLevel)
        {
            if (wallTmp == null)
            {
                App.ResMgr.LoadAsync<GameObject>(this, "WallInLayout", obj =>
                {
                    wallTmp = obj;
                    GameObject loaded = Instantiate(wallTmp) as GameObject;
                    Utils.AddChildAndReset(wallParent, loaded);
                }, (err) =>
                {
                    Debug.LogError("###Load DropItem WallInLayout: " + err);
                });
            }
            else
            {
                GameObject prefab = Instantiate(wallTmp) as GameObject;
                Utils.AddChildAndReset(wallParent, prefab);
            }
        }
    }
    /// <summary>
    /// 对象池优化代码
    /// </summary>
    public void DisPose()
    {
         // Unloads the cached wall resource and clears wallTmp, so the next UpdateWall loads it
         // again.
         if (wallTmp != null)
        {
            App.ResMgr.Unload("WallInLayout", typeof(GameObject));
            wallTmp = null;
        }
    }
    /// <summary>
    /// Assigned by the caller. OnAttackBtnClicked skips it while AppEnv.IsFTE is true.
    /// </summary>
    public Action hdlBtnAttackClicked;
	public void OnAttackBtnClicked()
	{
		if(!AppEnv.IsFTE && hdlBtnAttackClicked != null )
			hdlBtnAttackClicked();
	}

	/// <summary>
	/// Assigned by the caller and invoked on every sweep click while it is set.
	/// </summary>
	public Action hdlBtnSweepClicked;
	public void OnSweepBtnClicked()
	{
		if(hdlBtnSweepClicked != null )
			hdlBtnSweepClicked();
	}

	public override void CloseSelf(GUIMgr.GUIDialogWaitOption waitOption = GUIMgr.GUIDialogWaitOption.IfFailIgnore, Action afterClose = null)
	{
		// The close callback runs the caller's afterClose first, then posts "showGameLevelLayout"
		// to Lua when the type is GameLevel.
		var req = new GUIMgr.GUIDialogCloseRequest();
		req.dialogId = dialogId;
		req.waitOption = waitOption;
		req.afterClosed = delegate
        {
            if (afterClose != null) afterClose();
            if (battleType == SquadInfoType.GameLevel)
                App.EventMgr.PostLuaEvent("showGameLevelLayout");
        };

        App.GUIMgr.CloseDialog( req );
	}
}
