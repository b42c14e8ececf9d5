/*
 * Shows a resource transport report: both players, their coordinates and the food, wood and silver
 * carried. Init loads the banner and drop-item prefabs asynchronously, so SetData may run before
 * or after they arrive. To handle either order, SetData stores flag strings and amounts in fields,
 * and both SetData and the load callbacks call UpdateBanner and UpdateDropItems, which only apply
 * once the instances and the data both exist. SetCoordModel must be called before SetData, which
 * writes into the coordinate widgets that SetCoordModel creates. OnDestroy unloads whichever
 * prefabs were loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransportReportView : GUIView
{
	public UILabel lblTitleSuccessTips;
	public UILabel lblTransportTime;
	public UILabel lblTitleSuccess;

	public GameObject objLeftArrow;
	public GameObject objRightArrow;

	public UISprite leftPlayerIcon;
	public UISprite leftCampIcon;
	public UILabel leftPlayerLevel;
	public UILabel leftPlayerName;
	public GameObject leftPlayerFlagRoot;
	public GameObject leftCoordAnchor;

	public UISprite rightPlayerIcon;
	public UISprite rightCampIcon;
	public UILabel rightPlayerLevel;
	public UILabel rightPlayerName;
	public GameObject rightPlayerFlagRoot;
	public GameObject rightCoordAnchor;

	public UISprite arrowLeftToRight;
	public UISprite arrowRightToLeft;

	public UILabel lblReportInfo;
	
	public GameObject[] objItem;
	public Color colCoord;
	
	/// <summary>
	/// Ids shown on each side, used when a player icon is clicked.
	/// </summary>
	private string mLeftPlayerId;
	private string mRightPlayerId;

	/// <summary>
	/// Flag strings wait here until the banner instances exist.
	/// </summary>
	private string mLeftBannerFlagStr = string.Empty;
	private string mRightBannerFlagStr = string.Empty;

	private AllianceBanner mLeftPlayerFlag;
	private AllianceBanner mRightPlayerFlag;
	
	private BattleReportCoord mLeftCoord;
	private BattleReportCoord mRightCoord;
	/// <summary>
	/// One slot each for food, wood and silver, in that order, matched to the first three objItem
	/// anchors.
	/// </summary>
	private DropItem[] mDropItems = new DropItem[3];
	/// <summary>
	/// -1 means there is no report data yet, so UpdateDropItems does nothing until all three
	/// amounts are set.
	/// </summary>
	private int mFood = -1;
	private int mWood = -1;
	private int mSilver = -1;

	private GameObject mBattleCoordModel;

	public TransportReportView()
	{
	}

	public void Init()
	{
		// This callback may run before or after SetData. It makes two banners from one prefab and
		// then applies any flag strings already stored.
		App.ResMgr.LoadAsync<GameObject>(this, "AllianceBanner", delegate(GameObject obj) {
			GameObject flag = Instantiate(obj) as GameObject;
			mLeftPlayerFlag = flag.GetComponent<AllianceBanner>();
			leftPlayerFlagRoot.AddChildAndReset(mLeftPlayerFlag.gameObject, true, true);
			
			GameObject banner = Instantiate(obj) as GameObject;
			mRightPlayerFlag = banner.GetComponent<AllianceBanner>();
			rightPlayerFlagRoot.AddChildAndReset(mRightPlayerFlag.gameObject, true, true);
			
			UpdateBanner();
		});
		App.ResMgr.LoadAsync<GameObject>(this, "DropItem", delegate (GameObject obj) {
			// objItem must have at least as many entries as mDropItems, which is three.
			for (int i = 0; i < mDropItems.Length; i++)
			{
				mDropItems[i] = Instantiate(obj).GetComponent<DropItem>();
				objItem[i].AddChildAndReset(mDropItems[i].gameObject, true, true);
			}
			UpdateDropItems();
		});		
	}

	private void OnDestroy()
	{
		// The drop-item prefab counts as loaded only when all three instances exist.
		if (HasDropItemLoaded())
		{
			App.ResMgr.Unload("DropItem", typeof(GameObject));
		}
		if (mLeftPlayerFlag != null || mRightPlayerFlag != null)
		{
			App.ResMgr.Unload("AllianceBanner", typeof(GameObject));
		}
	}

	public void SetCoordModel(GameObject coordModel)
	{
		mBattleCoordModel = coordModel;
		// Each anchor's old children are destroyed first, so repeated calls still leave one widget
		// per side.
		mLeftCoord = InstanctiateCoordObject(leftCoordAnchor);
		mRightCoord = InstanctiateCoordObject(rightCoordAnchor);
	}

	private void UpdateBanner()
	{
		// An empty flag string leaves the banner as it was.
		if (mLeftPlayerFlag != null && !string.IsNullOrEmpty(mLeftBannerFlagStr))
		{
			mLeftPlayerFlag.SetFlagStr(mLeftBannerFlagStr);
		}
		if (mRightPlayerFlag != null && !string.IsNullOrEmpty(mRightBannerFlagStr))
		{
			mRightPlayerFlag.SetFlagStr(mRightBannerFlagStr);
		}
	}

	private bool HasDropItemLoaded()
	{
		// An empty array counts as not loaded.
		if (mDropItems.Length == 0)
		{
			return false;
		}
		for (int i = 0; i < mDropItems.Length; i++)
		{
			if (mDropItems[i] == null)
			{
				return false;
			}
		}
		return true;
	}

	private void UpdateDropItems()
	{
		if (!HasDropItemLoaded())
		{
			return;
		}
		// Only negative amounts block the update, so a report that carries 0 food still shows it.
		if (mFood < 0 || mWood < 0 || mSilver < 0)
		{
			return;
		}
		mDropItems[0].SetData(DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_FOOD, string.Empty, mFood, DropItemVO.DropStyle.CountBelowIcon, true, false));
		mDropItems[1].SetData(DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_WOOD, string.Empty, mWood, DropItemVO.DropStyle.CountBelowIcon, true, false));
		mDropItems[2].SetData(DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_SILVER, string.Empty, mSilver, DropItemVO.DropStyle.CountBelowIcon, true, false));
	}

	public void SetData(MailVo mailVO)
	{
		var _transportContent = mailVO.ReportContent.transportContent;

		lblTitleSuccessTips.text = "[fff8ca]" + _transportContent.fromPlayer.playerName + "   [c4b596]" + DI18n.T("report.transport_from_title");
		lblTransportTime.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(mailVO.createdAt));

		proto_structs.RpPlayerInfo leftPlayer = null;
		proto_structs.RpPlayerInfo rightPlayer = null;
		// If the local player sent the transport, the sender is on the left and the right arrow is
		// shown. Otherwise the recipient is on the left and the left arrow is shown.
		if (_transportContent.fromPlayer.playerId == App.ProxyMgr.PlayerProxy.playerId)
		{
			leftPlayer = _transportContent.fromPlayer;
			rightPlayer = _transportContent.toPlayer;
			Dictionary<string, object> paramDic = new Dictionary<string, object> ();
			paramDic.Add ("target_playername", _transportContent.toPlayer.playerName);
			lblTitleSuccess.text = DI18n.T("report.transport_from_title");
			lblReportInfo.text = DI18n.T("report.transport_arrived",paramDic);
			
			Utils.SetActive(objLeftArrow, false);
			Utils.SetActive(objRightArrow, true);
		}
		else
		{
			leftPlayer = _transportContent.toPlayer;
			rightPlayer = _transportContent.fromPlayer;
			Dictionary<string, object> paramDic = new Dictionary<string, object> ();
			paramDic.Add ("playername", _transportContent.fromPlayer.playerName);
			lblTitleSuccess.text = DI18n.T("report.transport_to_title");
			lblReportInfo.text = DI18n.T("report.transport_received",paramDic);
		
			Utils.SetActive(objLeftArrow, true);
			Utils.SetActive(objRightArrow, false);
		}

		mLeftPlayerId = leftPlayer.playerId;
		leftPlayerIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, leftPlayer.playerIcon);
		leftPlayerLevel.text = leftPlayer.playerLevel.ToString();
		leftCampIcon.spriteName = RankListProxy.CampIcon[(int)leftPlayer.camp];
		// The alliance tag prefix is added only when the player has a flag.
		if (!string.IsNullOrEmpty(leftPlayer.allianceFlag))
		{
			mLeftBannerFlagStr = leftPlayer.allianceFlag;			
			leftPlayerName.text = "[" + leftPlayer.allianceTag + "]" + leftPlayer.playerName;
		}
		else
		{
			leftPlayerName.text = leftPlayer.playerName;
		}

		mLeftCoord.SetData(new Coord((int)leftPlayer.cityX, (int)leftPlayer.cityY), colCoord);

		mRightPlayerId = rightPlayer.playerId;
		rightPlayerIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, rightPlayer.playerIcon);
		rightPlayerLevel.text = rightPlayer.playerLevel.ToString();
		rightCampIcon.spriteName = RankListProxy.CampIcon[(int)rightPlayer.camp];
		if (!string.IsNullOrEmpty(rightPlayer.allianceFlag))
		{
			mRightBannerFlagStr = rightPlayer.allianceFlag;
			rightPlayerName.text = "[" + rightPlayer.allianceTag + "]" + rightPlayer.playerName;
		}
		else
		{
			rightPlayerName.text = rightPlayer.playerName;
		}
		
		mRightCoord.SetData(new Coord((int)rightPlayer.cityX, (int)rightPlayer.cityY), colCoord);

		// The amounts are kept in fields so a DropItem load that finishes later can still apply
		// them.
		mFood = (int)_transportContent.food;
		mWood = (int)_transportContent.wood;
		mSilver = (int)_transportContent.silver;

		// Each call applies only if its prefab has loaded; if it has not, the load callbacks apply
		// these values when they finish.
		UpdateBanner();
		UpdateDropItems();
	}

	private BattleReportCoord InstanctiateCoordObject(GameObject anchor)
	{
		GameObject goBattleReportCoord = GameObject.Instantiate(mBattleCoordModel) as GameObject;
		goBattleReportCoord.SetActive(true);

		anchor.DestroyAllChildren();
		anchor.AddChildAndReset(goBattleReportCoord, true, true);
		goBattleReportCoord.GetComponent<GUIAnchor>().SetDirty();

		var battleReportCoord = goBattleReportCoord.GetComponent<BattleReportCoord>();
		// Clicking the coordinate closes the report dialog without its close callback, brings the
		// main chrome back and moves the map to that coordinate.
		battleReportCoord.onClickHandler = delegate(Coord c) 
		{
			App.GUIMgr.MainChrome.consoleMenu.OnExpandClick();
			App.GUIMgr.CloseDialog(new GUIMgr.GUIDialogCloseRequest() { dialogId = GUIDialogId.Report, ignoreCloseCallback = true });
			App.GUIMgr.MainChrome.ResumeFromHide();
			App.ProxyMgr.MapProxy.MoveTo(c, null);
		};
		return battleReportCoord;
	}

	/// <summary>
	/// Uses the id stored by the last SetData; before any SetData it is null.
	/// </summary>
	public void OnLeftPlayerIconClicked()
	{
		OnPlayerSelect(mLeftPlayerId);
	}

	public void OnRightPlayerIconClicked()
	{
		OnPlayerSelect(mRightPlayerId);
	}

	private void OnPlayerSelect(string playerId)
	{
		// Opens the player dialog, for the local player as for anyone else.
		App.GUIMgr.OpenDialog((App.ProxyMgr.PlayerProxy.playerId == playerId) ? GUIDialogId.PlayerInfo : GUIDialogId.PlayerInfo, playerId, null, null);
	}

}
