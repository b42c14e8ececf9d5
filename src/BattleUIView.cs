/*
 * Battle HUD screen. Init positions the anchor widget, sets up the status panel and general
 * billboards, creates one target bar per building in BattleUIProxy, and sets button and round
 * banner visibility from the BattleUIData. UpdateView is then fed the proxy to move and refill the
 * bars, and it swaps the round banner for the status panel once the countdown starts. CloseView
 * tears down the bars and billboards and brings back the MapMenu that Init hid.
 */
using BattleV3;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleUIView : MonoBehaviour
{
	public GameObject targetBarPrefab;
	public GameObject generalHeadPrefab;
	public UISprite linePrefab;
	public BattleStatusUI status;
	public Transform parent;
	public GameObject btnNext;
	public GameObject btnClose;
	public GameObject roundRoot;
	public GameObject roundBG;
	public UILabel labelRound;
	public UIButton btnHideGeneralHead;
	public UIButton btnShowGeneralHead;
	public UIButton btnMap;
	public UIWidget anchorWidget;

	public int anchorsIntervalTopRealTimeBattle = 118;

	public int anchorsTopIntervalPlayBackBattle = 48;

	public float GeneralUISpeed = 0.06f;

	private bool isRoundShowed;

	private GeneralBillBoardManager mBillBoardManager = new GeneralBillBoardManager();

	/// <summary>
	/// Target bars keyed by building ID, matching the keys of BattleUIProxy.buildingsInfo.
	/// </summary>
	private Dictionary<int, TargetBar> targets = new Dictionary<int, TargetBar>();

	public void Init(BattleUIData uiData)
	{
		UILocalizer.LocalizeByName(base.transform);
		this.btnShowGeneralHead.gameObject.SetActive(false);
		this.UpdateTroopRelationPos();
		BattleUIProxy battleUIProxy = App.ProxyMgr.BattleUIProxy;
		this.status.Init(uiData);
		this.mBillBoardManager.Init(battleUIProxy, this.generalHeadPrefab, this.linePrefab, this.parent.gameObject);
		// Challenge mission battles get no building bars.
		if(BattleViewNew.Instance.BattleData.type != proto_structs.BattleType.BATTLE_TYPE_CHALLENGE_MISSION)
		{
			foreach(KeyValuePair<int, BuildingDisplayVO> current in battleUIProxy.buildingsInfo)
			{
				TargetBar component = NGUITools.AddChild(base.gameObject, this.targetBarPrefab).GetComponent<TargetBar>();
				component.transform.position = this.GetUIPos(current.Value.screenPos);
				component.progressBar.value = current.Value.curHP / current.Value.maxHP;
				this.targets.Add(current.Key, component);
			}
		}
		this.UpdateBattleCtrl(uiData);
		this.InitRoundIndex(uiData);
		MainChrome mainChrome = App.GUIMgr.MainChrome;
		List<string> list = new List<string>();
		list.Add("MapMenu");
		mainChrome.HideInclude(list);
	}

	public void OnPlayerCreated(BattleUIData uiData)
	{
		this.UpdateBattleCtrl(uiData);
	}

	/// <summary>
	/// A null uiData, as at parade start, leaves the buttons as they are. In playback, Next shows
	/// only when controls are allowed and this is not the last battle. In a live battle only the
	/// map button shows.
	/// </summary>
	private void UpdateBattleCtrl(BattleUIData uiData)
	{
		if (uiData != null)
		{
			if (BattleViewNew.Instance.RunType == RunType.PLAYBACK)
			{
				Utils.SetActive(this.btnNext.gameObject, uiData.showBattleCtrlWhenPlayBack && !uiData.lastBattle);
				Utils.SetActive(this.btnClose.gameObject, uiData.showBattleCtrlWhenPlayBack);
				Utils.SetActive(this.btnMap.gameObject, false);
			}
			else
			{
				Utils.SetActive(this.btnNext.gameObject, false);
				Utils.SetActive(this.btnClose.gameObject, false);
				Utils.SetActive(this.btnMap.gameObject, true);
			}
		}
	}

	/// <summary>
	/// The banner shows only outside FTE with a positive roundIndex, and the status panel stays
	/// hidden until UpdateView sees a countdown. Otherwise the banner is flagged as already shown
	/// so it never appears.
	/// </summary>
	private void InitRoundIndex(BattleUIData uiData)
	{
		if (AppEnv.IsFTE || uiData == null || uiData.roundIndex <= 0)
		{
			this.isRoundShowed = true;
			Utils.SetActive(this.roundBG, false);
		}
		else if (uiData.roundIndex > 0)
		{
			this.isRoundShowed = false;
			Utils.SetActive(this.roundBG, true);
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("turn", uiData.roundIndex.ToString());
			this.labelRound.text = DI18n.T("dialog.battle.turn", parameters);
			this.ShowRoundIndex();
			Utils.SetActive(this.status.gameObject, false);
		}
	}

	private void ShowRoundIndex()
	{
		// isRoundShowed lets the banner activate at most once per Init.
		if (!this.isRoundShowed)
		{
			Utils.SetActive(this.roundRoot, true);
			this.isRoundShowed = true;
		}
	}

	private void HideRoundIndex()
	{
		Utils.SetActive(this.roundRoot, false);
	}

	public void UpdateView(BattleUIProxy vo)
	{
		this.mBillBoardManager.UpdateGeneralHeads(vo);
		// Removing from the dictionary invalidates the enumerator, so the loop breaks right after.
		// At most one vanished building is dropped per call, and bars after it skip this update.
		foreach(KeyValuePair<int, TargetBar> current in this.targets)
		{
			if(!vo.buildingsInfo.ContainsKey(current.Key))
			{
				this.targets.Remove(current.Key);
				UnityEngine.Object.Destroy(current.Value.gameObject);
				break;
			}
			current.Value.transform.position = this.GetUIPos(vo.buildingsInfo[current.Key].screenPos);
			current.Value.progressBar.value = vo.buildingsInfo[current.Key].curHP / vo.buildingsInfo[current.Key].maxHP;
		}
		// The first positive countdown replaces the round banner with the status panel.
		if (vo.battleSecondLeft > 0)
		{
			Utils.SetActive(this.status.gameObject, true);
			this.HideRoundIndex();
			this.status.SetData(vo);
		}
	}

	public void CloseView()
	{
		this.mBillBoardManager.Destroy();
		foreach(KeyValuePair<int, TargetBar> current in this.targets)
		{
			UnityEngine.Object.Destroy(current.Value.gameObject);
		}
		this.targets.Clear();
		this.status.gameObject.SetActive(false);
		Utils.SetActive(this.roundRoot.gameObject, false);
		Utils.SetActive(this.btnNext.gameObject, false);
		Utils.SetActive(this.btnClose.gameObject, false);
		Utils.SetActive(this.btnMap.gameObject, false);
		App.GUIMgr.MainChrome.ResumeFromHide("MapMenu");
	}

	/// <summary>
	/// Converts screen pixels to world space through the current UI camera, with z 0.
	/// </summary>
	private Vector3 GetUIPos(Vector2 pos)
	{
		Vector3 position = new Vector3(pos.x, pos.y);
		return App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(position);
	}

	/// <summary>
	/// A box of 170 by 214 units times the head's world scale, centred 95 units above pos; at scale
	/// 1 and pos (0,0) this gives x -85, y -12, width 170 and height 214.
	/// </summary>
	private Rect GetUIBoundingRect_Hardcode(GeneralHeadInUI ge, Vector2 pos)
	{
		float num = 85f * ge.transform.lossyScale.x;
		float num2 = 107f * ge.transform.lossyScale.y;
		Vector2 vector = new Vector2(pos.x, pos.y + 95f * ge.transform.lossyScale.y);
		return new Rect(vector.x - num, vector.y - num2, num * 2f, num2 * 2f);
	}

	/// <summary>
	/// Offsets the widget a fixed gap down from its top anchor target while keeping its height; in
	/// realtime with gap 118 and height 100, top is -118 and bottom is -218.
	/// </summary>
	private void UpdateTroopRelationPos()
	{
		int num = this.anchorWidget.height;
		if (BattleViewNew.Instance.RunType == RunType.REALTIME)
		{
			this.anchorWidget.topAnchor.absolute = -this.anchorsIntervalTopRealTimeBattle;
			this.anchorWidget.bottomAnchor.absolute = -this.anchorsIntervalTopRealTimeBattle-num;
		}
		else
		{
			this.anchorWidget.topAnchor.absolute = -this.anchorsTopIntervalPlayBackBattle;
			this.anchorWidget.bottomAnchor.absolute = -this.anchorsTopIntervalPlayBackBattle-num;
		}
		this.anchorWidget.UpdateAnchors();
	}

	public void OnBtnNextClick()
	{
		BattleViewNew.Instance.NextBattle();
	}

	public void OnBtnCloseClick()
	{
		BattleViewNew.Instance.BattleData.lastTurn = true;
		BattleViewNew.Instance.EndBattle(BattleViewNew.Instance.BattleData, true);
	}

	/// <summary>
	/// Toggles the general heads' parent and swaps which of the two head buttons is visible.
	/// </summary>
	public void OnBtnShowHeadClick()
	{
		parent.gameObject.SetActive(true);
		btnShowGeneralHead.gameObject.SetActive(false);
		btnHideGeneralHead.gameObject.SetActive(true);
	}

	public void OnBtnHideHeadClick()
	{
		parent.gameObject.SetActive(false);
		btnShowGeneralHead.gameObject.SetActive(true);
		btnHideGeneralHead.gameObject.SetActive(false);
	}

	public void OnBtnMapClick()
	{
		GameUtils.SwitchToMapScene(null, null, null, null, null);
	}
}
