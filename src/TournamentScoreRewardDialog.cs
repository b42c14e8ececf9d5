/*
 * Shows a list of rewards in a scrolling grid. SetData turns each server reward into a DropItemVO
 * with its count under the icon, then reloads the grid. Init wires the grid callbacks that read
 * that list, so Init must run before SetData. Cells are recycled through a queue rather than
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;
using System;

public class TournamentScoreRewardDialog : GUIDialog
{
	public const string I18N_CONFIRM = "button.confirm";

	public UILabel lblConfirm;
    public GridView gridRewards;
	public GameObject itemTmp;

	private List<DropItemVO> voList = new List<DropItemVO>();
	private Queue<GameObject> _pool = new Queue<GameObject>();

	public TournamentScoreRewardDialog()
    {
    }

	public void Init(){
		lblConfirm.text = DI18n.T(I18N_CONFIRM);

		gridRewards.getItemCountHandler = () => {
			return voList.Count;
		};

		// Reuses a queued cell when one exists and clones itemTmp only when the pool is empty;
		// either way the cell is reactivated.
		gridRewards.getItemHandler = (row, col) => {
			GameObject t;
			if (_pool.Count > 0) {
				t = _pool.Dequeue ();
			} else {
				t = UnityEngine.Object.Instantiate<GameObject>(itemTmp);
			}

			Utils.SetActive (t, true);
			return t;
		};

		gridRewards.returnItemHandler = (item, row, col) => {
			_pool.Enqueue(item);
		};

		gridRewards.updateItemDataHandler = (item, row, col) => {
			int idx = gridRewards.RowColToIndex(row, col);
			DropItem drop = item.GetComponent<DropItem>();
			drop.SetData(voList[idx]);
		};
	}
		
	public void SetData(List<proto_structs.Reward> rewards)
	{
		voList.Clear ();
		for (int i = 0; i < rewards.Count; i++) {
			voList.Add (DropItemVO.CreatDropItemVO (rewards [i], DropItemVO.DropStyle.CountBelowIcon, true, false));
		}
        gridRewards.ReloadData();
        gridRewards.ResetPosition();
    }
}
