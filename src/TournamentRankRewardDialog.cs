/*
 * Shows the rank reward tiers in a ListView whose rows are pooled in a local queue. Returned rows
 * are deactivated and enqueued, new requests dequeue before instantiating, and data is bound in
 * updateItemDataHandler.
 */
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class TournamentRankRewardDialog : GUIDialog
{
	public const string I18N_TITLE = "dialog.tournament_rank_reward.title";

	public UILabel lblTitle;
	public ListView lsvRewards;
	public GameObject pfbItem;

	private List<TournamentRankReword> dataList;

	public float rewardVerticalInterval = 60.0f;
	/// <summary>
	/// Holds deactivated rows for reuse by getItemHandler.
	/// </summary>
	Queue<GameObject> pool = new Queue<GameObject>();

	public void SetData(List<TournamentRankReword> voList)
	{
		this.dataList = voList;
		lblTitle.text = DI18n.T(I18N_TITLE);

		lsvRewards.getItemCountHandler = () =>
		{
			return dataList.Count;
		};
		// Row height comes from the item's static GetHeight, so it matches the layout SetData
		// builds for the same reward tier.
		lsvRewards.getItemHeightHandler = (int idx) =>
		{
			return TournamentRankRewardListItem.GetHeight(dataList[idx]);
		};
		lsvRewards.getItemHandler = (int idx) =>
		{
			GameObject obj;
			if (pool.Count > 0)
			{
				obj = pool.Dequeue();
			}
			else
			{
				obj = Instantiate(pfbItem);
			}
			Utils.SetActive(obj, true);
			return obj;
		};
		lsvRewards.returnItemHandler = (GameObject go, int index) =>
		{
			Utils.SetActive(go, false);
			pool.Enqueue(go);
		};

		lsvRewards.updateItemDataHandler = (GameObject obj, int index)
		=>
			{
				obj.GetComponent<TournamentRankRewardListItem>().SetData(dataList[index]);
			};

		lsvRewards.ResetPosition();
		lsvRewards.ReloadData();
	}
}
