/*
 * Lays out one reward tier: a rank-range label and a grid of DropItem icons, five per row, with a
 * background and bounding box sized to the row count. GetHeight repeats the same arithmetic
 * statically so the list can size rows before SetData runs. Changing the margins or the per-row
 * count in one place needs the same change in the other.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class TournamentRankRewardListItem : MonoBehaviour
{
	private const string I18N_RANK_RANGE = "dialog.tournament_rank_reward.order";

	public GUIAnchor boundingBox;
	public UILabel lblRankRange;
	public GUIAnchor sprBg;
	public Transform trScrapRoot;
	public GameObject itemTmp;

	/// <summary>
	/// Drop item objects created so far, reused by index across SetData calls.
	/// </summary>
	List<GameObject> drop_item_lists = new List<GameObject>();

	/// <summary>
	/// Static, so changing any margin affects every instance and GetHeight alike.
	/// </summary>
	public static float topMargin = 20;
	public static float bottomMargin = 40;
	public static float horizontalInterval = 40;
	public static float verticalInterval = 40;
	public static float bgStartMargin = 60;

	public void SetData(TournamentRankReword vo)
	{
		var dictionary = new Dictionary<string,object>();
		dictionary.Add("tournament_rank",GetRankStr(vo));
		lblRankRange.text ="[c4b596]"+ DI18n.T(I18N_RANK_RANGE, dictionary);
		int rewardCount = vo.rewards.Count;
		if (rewardCount <= 0) return;
		// Ceiling of rewardCount / 5. For example, 7 rewards give 1 + 1 = 2 rows, so the
		// background is 20 + 40 + 2 × DropItem.Height + 40.
		int rowCount = rewardCount / 5 + (rewardCount % 5 == 0 ? 0 : 1);
		sprBg.Height = topMargin + bottomMargin + rowCount * DropItem.Height + (rowCount - 1)*verticalInterval;
		sprBg.SetDirty();

		boundingBox.height = sprBg.height + bgStartMargin + bottomMargin;
		boundingBox.SetDirty();
		// Hide every existing item first; only the first rewardCount are shown again below.
		for (int i = 0; i < drop_item_lists.Count; i++)
		{
			drop_item_lists[i].SetActive (false);
		}
		for (int i = 0; i < rewardCount; i++)
		{
			var rowIndex = i / 5;
			var columnIndex = i % 5;
			DropItemVO vo1 = DropItemVO.CreatDropItemVO(vo.rewards[i], DropItemVO.DropStyle.CountBelowIcon);
			GameObject obj = GetDropItemInstance(i);
			obj.SetActive (true);
			obj.GetComponent<DropItem>().SetData(vo1);
			Utils.AddChildAndReset(trScrapRoot.gameObject, obj);
			obj.transform.localPosition = GetSlotLocalPosition(rowIndex, columnIndex);

		}
	}

	GameObject GetDropItemInstance(int index)
	{
		if (index >= drop_item_lists.Count) {
			GameObject obj = Instantiate (itemTmp);
			drop_item_lists.Add (obj);
		}
		return drop_item_lists [index];
	}

	public Vector3 GetSlotLocalPosition(int row,int col)
	{
		// x is centered on the middle column, since col - 2 runs from -2 to 2 across the five
		// columns.
		return new Vector3((DropItem.Width + horizontalInterval) * (col - 2), -(topMargin + (DropItem.Height + verticalInterval) * row +DropItem.Width / 2.0f), 0);
	}

	private string GetRankStr(TournamentRankReword vo)
	{
		var prefix = "[ffd340]";
		var suffix = "[-]";

		string titleStr = string.Empty;
		// A negative endRank means open-ended, e.g. start 50 gives 50+. Equal ends give one
		// number. Otherwise start 4 and end 10 give 4-10, inside the highlight tags.
		if(vo.endRank < 0){
			titleStr = prefix + vo.startRank + suffix + "+";
		} else if(vo.startRank == vo.endRank){
			titleStr = prefix + vo.startRank + suffix;
		} else{
			titleStr = prefix + vo.startRank + "-" + vo.endRank + suffix;
		}
		titleStr += "[c4b596]";
		return titleStr;
	}

	public static float GetHeight(TournamentRankReword vo)
	{
		int rewardCount = vo.rewards.Count;
		if (rewardCount <= 0) return 0;
		int rowCount = rewardCount / 5 + (rewardCount % 5 == 0 ? 0 : 1);
		float height = (float)(topMargin + bottomMargin + rowCount * DropItem.Height + (rowCount - 1)*verticalInterval);
		return height + bgStartMargin + bottomMargin;
	}
}
