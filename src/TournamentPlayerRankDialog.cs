/*
 * Shows a tournament leaderboard from the server's RpTournamentPlayerRankList. SetData wires the
 * ListView to spawn pooled TournamentPlayerRankListItem rows from rankList. It then fills a pinned
 * row for the local player from myRank, myScore and proxy data, and hides the loading indicator.
 * List rows and the pinned row are taken from and returned to the shared GameObjectPool under the
 * prefab's name.
 */
using System;
using proto_structs;
using UnityEngine;

public class TournamentPlayerRankDialog : GUIDialog {
	private const string I18N_TITLE = "dialog.tournament_leaderboard.title";
	private const string I18N_CATEGORY_RANK = "dialog.tournament_leaderboard.ranking";
	private const string I18N_CATEGORY_PLAYER = "dialog.tournament_leaderboard.player";
	private const string I18N_CATEGORY_ALLIANCE = "dialog.tournament_leaderboard.alliance";
	private const string I18N_CATEGORY_SCORE = "dialog.tournament.score";

	/// <summary>
	/// Handed to each spawned list row through Init; the pinned self row is never given it.
	/// </summary>
	public Action<TournamentPlayerRankInfo> hdlItemClick;

	public UILabel lblTitle;
	public UILabel lblCategoryRank;
	public UILabel lblCategoryPlayer;
	public UILabel lblCategoryAlliance;
	public UILabel lblCategoryScore;
	public ListView lsvPlayerRank;
	public TournamentPlayerRankListItem pfbListItem;
	public Transform trSelfRankRoot;
	public Transform trLoading;

	private TournamentPlayerRankListItem selfRank;

	/// <summary>
	/// 这里的vo是服务器返回的数据
	/// </summary>
	private RpTournamentPlayerRankList vo;

	public void SetData(RpTournamentPlayerRankList vo){
		this.vo = vo;
		this.lblTitle.text = DI18n.T(I18N_TITLE);
		this.lblCategoryRank.text = DI18n.T(I18N_CATEGORY_RANK);
		this.lblCategoryPlayer.text = DI18n.T(I18N_CATEGORY_PLAYER);
		this.lblCategoryAlliance.text = DI18n.T(I18N_CATEGORY_ALLIANCE);
		this.lblCategoryScore.text = DI18n.T(I18N_CATEGORY_SCORE);
		this.lsvPlayerRank.getItemHeightHandler = (idx) => {
			return 62f;
		};
		this.lsvPlayerRank.getItemCountHandler = () => {
			return vo.rankList.Count;
		};
		// Rows are bound only here at spawn, since updateItemDataHandler is empty.
		this.lsvPlayerRank.getItemHandler = (idx) => {
			var go = App.GameObjectPool.SpawnGo(this.pfbListItem.gameObject);
			var vitem = go.GetComponent<TournamentPlayerRankListItem>();
			vitem.Init(hdlItemClick);
			vitem.SetData(vo.rankList[idx], false);
			return go;
		};
		// Clear drops the row's record and callback before the object goes back to the pool.
		this.lsvPlayerRank.returnItemHandler =  (obj,idx) => {
			var item = obj.GetComponent<TournamentPlayerRankListItem>();
			item.Clear();
			App.GameObjectPool.RecycleGo(pfbListItem.name, obj);
		};
		this.lsvPlayerRank.updateItemDataHandler = (obj, idx) => {

		};
		this.lsvPlayerRank.ResetPosition();
		this.lsvPlayerRank.ReloadData();
		// Only the first call spawns the self row; later calls rebind the same object.
		if(null == this.selfRank){
			this.selfRank = App.GameObjectPool.SpawnGo(pfbListItem.gameObject).GetComponent<TournamentPlayerRankListItem>();
			Utils.AddChildAndReset(trSelfRankRoot.gameObject, this.selfRank.gameObject);
		}

		RpPlayer p = App.ProxyMgr.PlayerProxy.player;
		TournamentPlayerRankInfo t = new TournamentPlayerRankInfo();
		t.rank = vo.myRank;
		t.score = vo.myScore;
		t.name = p.name;
		t.level = p.level;
		t.playerId = p.id;
		t.campType = p.campType;

		if(App.ProxyMgr.AllianceProxy.HasAlliance()){
			t.allianceName = App.ProxyMgr.AllianceProxy.allianceInfo.name;
			t.allianceTag = App.ProxyMgr.AllianceProxy.allianceInfo.tag;
			t.allianceFlag = App.ProxyMgr.AllianceProxy.allianceInfo.flag;
		} else{
			t.allianceName = string.Empty;
		}
		this.selfRank.SetData(t, true);
		this.trLoading.gameObject.SetActive(false);
	}

	/// <summary>
	/// Recycled under the prefab's name, the same key the list uses for its rows.
	/// </summary>
	private void OnDestroy() {
		this.lsvPlayerRank.Clear();
		if(null != this.selfRank){
			App.GameObjectPool.RecycleGo(this.pfbListItem.name, this.selfRank.gameObject);
		}
	}
}
