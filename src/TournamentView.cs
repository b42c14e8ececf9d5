/*
 * Tournament detail panel with a description, a score bar with milestone chests, and a two-row
 * list holding a tier-rank board and a total-rank board. Three entry points fill it by stage.
 * SetData_Preview handles a tournament not yet started. SetData_SummaryBlank covers the wait for a
 * summary, and SetData_RunningOrClosed handles the summary once it arrives. Each stores the list,
 * selection, category and summary in fields that the button handlers later read through
 * EnsureVOExist. The rank buttons open other dialogs and then re-request the summary, refreshing
 * the ranks in place.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class TournamentView : GUIDialog
{
	private const string I18N_SCORE = "dialog.tournament.score";

	private const string I18N_TIER_RANK_PLAYER = "dialog.tournament.league_ranking";
	private const string I18N_TOTAL_RANK_PLAYER = "dialog.tournament.realm_ranking";
	private const string I18N_TIER_RANK_ALLIANCE = "dialog.tournament.alliance_league_ranking";
	private const string I18N_TOTAL_RANK_ALLIANCE = "dialog.tournament.alliance_realm_ranking";

	/// <summary>
	/// 玩家 tab
	/// </summary>
	public System.Action hdlPlayerCategoryChosen;

	/// <summary>
	/// 联盟 tab
	/// </summary>
	public System.Action hdlAllianceCategoryChosen;

	/// <summary>
	/// Shown whenever data is set; trSummaryRoot is hidden and trSummaryLoading shown while a
	/// summary request is pending.
	/// </summary>
	public Transform trHasDataRoot;
	public Transform trSummaryRoot;
	public GameObject trSummaryLoading;
	public TournamentSlogan pfbSloganTemplate;
	public TournamentRewardBoard pfbBoardTemplate;
	public TournamentScoreRewardItem pfbRewardItemTemplate;

	public UIButton btnMemberRank;
	public UILabel lblDesc;
	public UILabel lblScoreText;
	public UILabel lblScoreNumber;
	public UIProgressBar pbScore;
	public ListView lsvBoards;
	public GUIAnchor anchorScoreRewardRoot;

    public GameObject sprNewFlagPlayer;
    public GameObject sprNewFlagAlliance;

	/// <summary>
	/// Both are created once in Init from the same prefab and shown as rows 0 and 1 of lsvBoards.
	/// </summary>
	private TournamentRewardBoard tierRankBoard;
	private TournamentRewardBoard totalRankBoard;

	/// <summary>
	/// 当前；两个数组和一个 VO 用以保存数据
	/// </summary>
	private List<TournamentInfo> infos = new List<TournamentInfo>();
	/// <summary>
	/// Shared empty list given to the boards whenever no rank reward applies.
	/// </summary>
	private List<Reward> emptyReward = new List<Reward>();
	/// <summary>
	/// Milestone chests currently shown; destroyed and rebuilt on every RefreshScoreRewards.
	/// </summary>
	private List<TournamentScoreRewardItem> rewardItems = new List<TournamentScoreRewardItem>();
	private TournamentCategory currentCategory = TournamentCategory.TOURNAMENT_CATEGORY_PLAYER;
	/// <summary>
	/// Index into infos; -1 means nothing is selected, which EnsureVOExist asserts against.
	/// </summary>
	private int currentSelection = -1;
	/// <summary>
	/// Null in the preview and blank states; OnTierRewardList then falls back to tier 0.
	/// </summary>
	private RpTournamentSummary currentSummary;

	public void Init()
	{
		GetComponent<GUIAnchor>().SetDirty();

		// 两个 board
		tierRankBoard = Instantiate(pfbBoardTemplate);
		// Each board's buttons route back here: the rank button opens a ranking dialog and the
		// all-rewards button opens the reward table.
		tierRankBoard.hdlBtnRank = OnTierRankList;
		tierRankBoard.hdlBtnAllRewardList = OnTierRewardList;
		Utils.SetActive(tierRankBoard.gameObject, false);
		Utils.AddChildAndReset(this.gameObject, tierRankBoard.gameObject);

		totalRankBoard = Instantiate(pfbBoardTemplate);
		totalRankBoard.hdlBtnRank = OnTotalRankList;
		totalRankBoard.hdlBtnAllRewardList = OnTotalRewardList;
		Utils.SetActive(totalRankBoard.gameObject, false);
		Utils.AddChildAndReset(this.gameObject, totalRankBoard.gameObject);

		// lsv
		lsvBoards.getItemCountHandler = () => 2;
		lsvBoards.getItemHeightHandler = idx => (idx == 0) ? tierRankBoard.anchor.Size.y + 18 : totalRankBoard.anchor.Size.y;
		// Rows are not recycled: the same two board objects are handed out, activated here and
		// deactivated in returnItemHandler. The SetData methods fill them directly, so
		// updateItemDataHandler has nothing to do.
		lsvBoards.getItemHandler = idx => {
			var ret = idx == 0 ? tierRankBoard.gameObject : totalRankBoard.gameObject;
			Utils.SetActive(ret, true);
			return ret;
		};
		lsvBoards.returnItemHandler = (go, idx) => Utils.SetActive(go, false);
		lsvBoards.updateItemDataHandler = (go, index) => {
		};
		lsvBoards.ResetPosition();
	}

	/// <summary>
	/// 只有 bar 暂时为 0，其他都能填
	/// </summary>
	/// <param name="category">Category.</param>
	/// <param name="vos">Vos.</param>
	/// <param name="selection">Selection.</param>
	public void SetData_Preview(TournamentCategory category, List<TournamentInfo> vos, int selection)
	{
		// Preview has no summary, so the member rank button and both boards' rank buttons are
		// hidden and ranks show "-". The score bar uses score 0 against the first tier's
		// milestones.
		Utils.SetActive (btnMemberRank.gameObject, false);
		Utils.SetActive (trHasDataRoot.gameObject, true);
		Utils.SetActive (trSummaryLoading.gameObject, false);

		infos.Clear ();
		infos.AddRange (vos);
		currentSelection = selection;
		currentSummary = null;
		currentCategory = category;

		TournamentInfo info = vos [selection];
		bool isFromAlliance =  category == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE;

		lblDesc.text = DI18n.T ("tournament." + info.templateId + ".desc");
		lblScoreText.text = DI18n.T (I18N_SCORE);
		lblScoreNumber.text = "0";
		RefreshScoreRewards (0, info.tierList [0].scoreRewards);

		// The tier title shows position over total. With several tiers the preview always reports
		// the first, e.g. 1/3; with one tier it shows 1/1 in a single highlight colour.
		if (!isFromAlliance) {
			// 等级
			if (info.tierList.Count > 1) {
				var first = "[c4b596]" + "1" + "[-]";
				var total = "[f0c067]" + ("/" + info.tierList.Count.ToString()) + "[-]";
				tierRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TIER_RANK_PLAYER) + (" (" + first) + (total + ")")  + "[-]";
			} else {
				var total = "[fa7800]" + ("1/" + info.tierList.Count.ToString()) + "[-]";
				tierRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TIER_RANK_PLAYER) + (" (" + total + ")") + "[-]";
			}
		} else {
			// 等级
			if (info.tierList.Count > 1) {
				var first = "[c4b596]" + "1" + "[-]";
				var total = "[f0c067]" + ("/" + info.tierList.Count.ToString()) + "[-]";
				tierRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TIER_RANK_ALLIANCE) + (" (" + first) + (total + ")")  + "[-]";
			} else {
				var total = "[fa7800]" + ("1/" + info.tierList.Count.ToString()) + "[-]";
				tierRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TIER_RANK_ALLIANCE) + (" (" + total + ")") + "[-]";
			}
		}
		tierRankBoard.lblRank.text = "-";

		Utils.SetActive (tierRankBoard.btnRank.gameObject, false);
        Utils.SetActive(tierRankBoard.lblRankBtn.gameObject, false);
        tierRankBoard.SetRewards(emptyReward);

		if (!isFromAlliance) {
			totalRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TOTAL_RANK_PLAYER) + "[-]";
		} else {
			totalRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TOTAL_RANK_ALLIANCE) + "[-]";
		}
		totalRankBoard.lblRank.text = "-";

		Utils.SetActive (totalRankBoard.btnRank.gameObject, false);
        Utils.SetActive(totalRankBoard.lblRankBtn.gameObject, false);
        totalRankBoard.SetRewards(emptyReward);

        lsvBoards.ResetPosition();
		lsvBoards.ReloadData();
    }

	/// <summary>
	/// 在等 “摘要获取结果”
	/// </summary>
	/// <param name="category">Category.</param>
	public void SetData_SummaryBlank(TournamentCategory category)
	{
		// Clearing infos and the selection makes EnsureVOExist fail its assertion until
		// SetData_RunningOrClosed fills them again.
		infos.Clear ();
		currentSelection = -1;
		currentSummary = null;

		Utils.SetActive (trSummaryRoot.gameObject, false);
		Utils.SetActive (trSummaryLoading.gameObject, true);
	}

	/// <summary>
	/// 状态随 summary 改变：上次排名
	/// 
	/// rewards 奖励按钮点进去；
	/// </summary>
	/// <param name="category">Category.</param>
	/// <param name="vos">Vos.</param>
	/// <param name="selection">Selection.</param>
	/// <param name="summary">Summary.</param>
	public void SetData_RunningOrClosed(TournamentCategory category, List<TournamentInfo> vos, int selection, RpTournamentSummary summary, bool isRefresh)
	{
		// vos[selection] and info.tierList[summary.tier] must exist; the summary's tier picks
		// which tier's milestones and rank rewards are used.
		Utils.SetActive (trHasDataRoot.gameObject, true);
		Utils.SetActive (trSummaryRoot.gameObject, true);
		Utils.SetActive (trSummaryLoading.gameObject, false);

		infos.Clear ();
		infos.AddRange (vos);
		currentSelection = selection;
		currentSummary = summary;
		currentCategory = category;

		TournamentInfo info = vos [selection];
		// Only alliance tournaments show the member rank button.
		bool isMember = category == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE;
		// A score of 0 counts as unranked: both ranks show "-" and both boards get no rewards,
		// though the rank buttons stay visible.
		bool hasRank = summary.score > 0;

		Utils.SetActive (btnMemberRank.gameObject, isMember);

		lblDesc.text = DI18n.T ("tournament." + info.templateId + ".desc");
		lblScoreText.text = DI18n.T (I18N_SCORE);
		lblScoreNumber.text = summary.score.ToString();

		int tier = summary.tier;
		RefreshScoreRewards (summary.score, info.tierList [tier].scoreRewards);

		// 等级，此处的 tier 就是从 0 开始算起，假设总共有 3 层，则代表是 1/3 2/3 3/3
		if (!isMember) {
			// Example: tier 1 of 3 tiers gives the suffix " (2/3)", with the 2 and the /3 in
			// different colours. A single tier shows 1/1 for players and 1+tier over 1 for
			// alliances.
			if (info.tierList.Count > 1) {
				var first = "[c4b596]" + (1+ tier).ToString() + "[-]";
				var total = "[f0c067]" + ("/" + info.tierList.Count.ToString()) + "[-]";
				string output = "[c4b596]" + DI18n.T (I18N_TIER_RANK_PLAYER) + (" (" + first) + (total + ")")  + "[-]";
				tierRankBoard.lblTitle.text = output;
			} else {
				var total = "[fa7800]" + ("1/" + info.tierList.Count.ToString()) + "[-]";
				tierRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TIER_RANK_PLAYER) + (" (" + total + ")") + "[-]";
			}
		} else {
			if (info.tierList.Count > 1) {
				var first = "[c4b596]" + (1+ tier).ToString() + "[-]";
				var total = "[f0c067]" + ("/" + info.tierList.Count.ToString()) + "[-]";
				string output = "[c4b596]" + DI18n.T (I18N_TIER_RANK_ALLIANCE) + (" (" + first) + (total + ")")  + "[-]";
				tierRankBoard.lblTitle.text = output;
			} else {
				var total = "[fa7800]" + ((1+ tier).ToString() + "/" + info.tierList.Count.ToString()) + "[-]";
				tierRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TIER_RANK_ALLIANCE) + (" (" + total + ")") + "[-]";
			}
		}

		// 没进来还是 -
		tierRankBoard.lblRank.text = hasRank ? summary.tierRank.ToString() : "-";

		Utils.SetActive (tierRankBoard.btnRank.gameObject, true);
        Utils.SetActive(tierRankBoard.lblRankBtn.gameObject, true);

        if (!hasRank) 
		{
			tierRankBoard.SetRewards (emptyReward);
		} 
		else 
		{
			// Tier rank rewards come from the summary's tier, and total rank rewards below come
			// from the tournament-wide list. A rank outside every bracket yields null and falls
			// back to the empty list.
			TournamentRankReword reward = FindRankReward (summary.tierRank, info.tierList [tier].rankRewards);
			tierRankBoard.SetRewards (reward == null ? emptyReward : reward.rewards);
		}

		// 总排名
		if (!isMember) {
			totalRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TOTAL_RANK_PLAYER) + "[-]";
		} else {
			totalRankBoard.lblTitle.text = "[c4b596]" + DI18n.T (I18N_TOTAL_RANK_ALLIANCE) + "[-]";
		}
		totalRankBoard.lblRank.text = hasRank ? summary.totalRank.ToString() : "-";

		Utils.SetActive (totalRankBoard.btnRank.gameObject, true);
        Utils.SetActive(totalRankBoard.lblRankBtn.gameObject, true);

        if (!hasRank) 
		{
			totalRankBoard.SetRewards (emptyReward);
		} 
		else 
		{
			TournamentRankReword reward = FindRankReward (summary.totalRank, info.totalRankRewards);
			totalRankBoard.SetRewards (reward == null ? emptyReward : reward.rewards);
		}
		// A refresh keeps the list's scroll position; a first fill scrolls back to the start.
		if (!isRefresh)
		{
			lsvBoards.ResetPosition();
		}
		lsvBoards.ReloadData();
    }

	/// <summary>
	/// 在列表中查找该排名的奖励
	/// </summary>
	/// <returns>The rank reward.</returns>
	/// <param name="rank">Rank.</param>
	/// <param name="rankRewardList">Rank reward list.</param>
	private TournamentRankReword FindRankReward(int rank, List<TournamentRankReword> rankRewardList)
	{
		// Returns the first bracket, in list order, with startRank <= rank and either a negative
		// (open-ended) endRank or rank <= endRank. Example: for brackets 1–3, 4–10 and 11 to -1,
		// rank 7 gives the second and rank 50 the third. An empty list gives null.
		var len = rankRewardList.Count;
		for (var i = 0; i < len; ++i) 
		{
			var reward = rankRewardList [i];

			if (reward.startRank > rank)
			{
				continue;
			}

			if (reward.endRank < 0 || rank <= reward.endRank)
			{
				return reward;
			}
		}

		return null;
	}

	/// <summary>
	/// 刷新排名显示，不清空列表
	/// </summary>
	private void RefreshSummary()
	{
		// Requests a fresh summary for the selected tournament and reapplies it as a refresh,
		// keeping the scroll position.
		var info = EnsureVOExist ();
		var model = App.ProxyMgr.TournamentProxy;
		model.RequestTournamentSummary (info.id, info.category, obj => {
			var summary = obj as RpTournamentSummary;
			// The reply is dropped if the selection was cleared or now points at another
			// tournament or category, so a late response cannot overwrite newer data.
			if (currentSelection < 0 || currentSelection >= infos.Count
				|| infos [currentSelection].id != info.id || infos [currentSelection].category != info.category)
			{
				return;
			}

			// A copy is passed because SetData_RunningOrClosed clears infos before adding vos;
			// passing infos itself would leave it empty.
			var tempInfos = new List<TournamentInfo>();
			tempInfos.AddRange(infos);
			SetData_RunningOrClosed(currentCategory, tempInfos, currentSelection, summary, true);
		});
	}

	private void RefreshScoreRewards(int score, List<TournamentScoreReword> rewardList)
	{
		// All previous chests are destroyed immediately before the new ones are added under the
		// same anchor.
		foreach (var item in rewardItems) {
			Object.DestroyImmediate (item.gameObject);
		}
		rewardItems.Clear ();

		var num = rewardList.Count;
		// An empty milestone list leaves an empty bar and no chests. This also keeps
		// LayoutScoreRewardItems from dividing by zero.
		if (num <= 0)
		{
			pbScore.value = 0;
			return;
		}

		var progress = GetScoreProgress(score, rewardList);
		pbScore.value = progress;

		foreach (var reward in rewardList) {
			var item = Instantiate(pfbRewardItemTemplate);
			// A chest counts as reached when the score is at least its milestone score.
			item.SetData (reward, score >= reward.score);
			rewardItems.Add (item);

			Utils.AddChildAndReset (anchorScoreRewardRoot.gameObject, item.gameObject);
		}

		LayoutScoreRewardItems ();
	}

	/// <summary>
	/// 积分进度条的比例
	/// </summary>
	/// <returns>The score progress.</returns>
	/// <param name="score">Score.</param>
	/// <param name="rewardList">Reward list with sorted fields.</param>
	private float GetScoreProgress(int score, List<TournamentScoreReword> rewardList)
	{
		// Splits the bar into equal segments, one per milestone, and fills the current segment
		// linearly from the previous milestone (0 for the first) to the next. Example: milestones
		// 100, 200, 400 and score 150 give segment width 1/3. The first milestone above 150 is
		// index 1, so the bar is 1/3 + 1/3 × 50/100 = 0.5. A score at or above the last milestone
		// gives 1. The caller guarantees a non-empty list.
		var len = rewardList.Count;
		var last = rewardList [len - 1];
		if (score >= last.score)
		{
			return 1;
		}

		var segmentWidth = 1f/rewardList.Count;

		for (var i = 0; i < len; ++i) {
			var reward = rewardList [i];
			if (score < reward.score) {
				var current = reward.score;
				var last2 = i == 0 ? 0 : rewardList [i - 1].score;

				return i * segmentWidth + segmentWidth * ((float)(score - last2) / (float)(current - last2));
			}
		}

		return 0;
	}

	private void LayoutScoreRewardItems()
	{
		// Places chests left to right at x = width/count, 2·width/count and so on, half the anchor
		// height down. Example: width 300 with 3 chests gives x = 100, 200, 300.
		var num = rewardItems.Count;
		var width = anchorScoreRewardRoot.width;
		var height = anchorScoreRewardRoot.height;
		float innerWidth = width / num;
		var innerHalfWidth = innerWidth;
		var innerHalfHeight = - height / 2f;
		foreach (var item in rewardItems) {
			item.transform.localPosition = new Vector3 (innerHalfWidth, innerHalfHeight, 0);
			innerHalfWidth += innerWidth;
		}
	}
		
	/// <summary>
	/// 如果没有数据，至少会抛异常；如果有数据，可能还是为 null
	/// </summary>
	/// <returns>The VO exist().</returns>
	private TournamentInfo EnsureVOExist()
	{
		Utils.Assert(infos.Count > 0 && currentSelection >= 0);
		var info = infos [currentSelection];

		return info;
	}

	public void Show()
	{
		Utils.SetActive (this.gameObject, true);
	}

	public void Hide()
	{
		Utils.SetActive (this.gameObject, false);
	}

	/// <summary>
	/// 玩家分类
	/// </summary>
	public void OnPlayerCategoryChosen()
	{
		if (hdlPlayerCategoryChosen != null)
		{
			hdlPlayerCategoryChosen();
		}
	}

	/// <summary>
	/// 联盟分类
	/// </summary>
	public void OnAllianceCategoryChosen()
	{
		if (hdlAllianceCategoryChosen != null)
		{
			hdlAllianceCategoryChosen();
		}
	}

	/// <summary>
	/// 联盟成员排名
	/// </summary>
	public void OnMemberRankList()
	{
		// Valid only for alliance tournaments; the member ranking dialog receives the tournament
		// id.
		Utils.Assert (currentCategory == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE);
		var vo = EnsureVOExist ();
		App.GUIMgr.OpenDialog (GUIDialogId.TournamentMemberRanks, vo.id, null, null, GUIMgr.GUIDialogWaitOption.Inherited);

		// 错开时间后再请求摘要，显示个人排名
		RefreshSummary();
	}

	public void OnRuleDetails()
	{
		var vo = EnsureVOExist();
		var str = vo.scroeRules;
		App.GUIMgr.OpenDialog (GUIDialogId.TournamentRules, str, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
	}

	public void OnTierRewardList()
	{
		var vo = EnsureVOExist();
		// Without a summary, as in preview, the reward table shows tier 0's rank rewards.
		var index = currentSummary == null ? 0 : currentSummary.tier;
		App.GUIMgr.OpenDialog (GUIDialogId.TournamentRewards, vo.tierList [index].rankRewards, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
	}

	public void OnTierRankList()
	{
		var info = EnsureVOExist();

		// string + bool
		var tp = new Tupple<string, bool>();
		// The id and a flag form the dialog parameter; this handler passes false and
		// OnTotalRankList passes true, their only difference in what they send.
		tp.Item1 = info.id;
		tp.Item2 = false;
		// Player and alliance tournaments open different ranking dialogs, and any other category
		// throws. After opening, the summary is re-requested so this panel's ranks refresh in
		// place.
		if (this.currentCategory == TournamentCategory.TOURNAMENT_CATEGORY_PLAYER)
		{
			App.GUIMgr.OpenDialog (GUIDialogId.TournamentPlayerRanks, tp, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
			RefreshSummary();
		}
		else if (this.currentCategory == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE)
		{
			App.GUIMgr.OpenDialog (GUIDialogId.TournamentAllianceRanks, tp, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
			RefreshSummary();
		}
		else
		{
			throw new System.NotSupportedException ();
		}
	}

	public void OnTotalRewardList()
	{
		var vo = EnsureVOExist();
		// The total reward table does not depend on tier.
		App.GUIMgr.OpenDialog (GUIDialogId.TournamentRewards, vo.totalRankRewards, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
	}

	public void OnTotalRankList()
	{
		var info = EnsureVOExist();

		// string + bool
		var tp = new Tupple<string, bool>();
		tp.Item1 = info.id;
		tp.Item2 = true;
		if (this.currentCategory == TournamentCategory.TOURNAMENT_CATEGORY_PLAYER)
		{
			App.GUIMgr.OpenDialog (GUIDialogId.TournamentPlayerRanks, tp, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
			RefreshSummary();
		}
		else if (this.currentCategory == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE)
		{
			App.GUIMgr.OpenDialog (GUIDialogId.TournamentAllianceRanks, tp, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
			RefreshSummary();
		}
		else
		{
			throw new System.NotSupportedException ();
		}
	}
}
