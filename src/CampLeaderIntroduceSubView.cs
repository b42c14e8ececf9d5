/*
 * Lists every camp position from the config table, sorted by leader_order, in a recycling grid
 * whose cells are CampLeaderIntroduceItem cards. Cells scrolled out are hidden and queued in a
 * pool, and new cells come from that pool before the template is cloned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GDSKit;

public class CampLeaderIntroduceSubView : CampLeaderBaseSubView {

	public GameObject leader_info_temp;
	public GridView grid_view;

	private List<camp_leadership> leadership_info_list = new List<camp_leadership>();
	private Queue<GameObject> pool = new Queue<GameObject>();

	public override void Init () {
		Utils.SetActive( this.gameObject, true );
		Utils.SetActive( leader_info_temp, false );
		// The predicate returns false for every row, and each row is collected as a side effect.
		camp_leadership.Find(obj => {
			leadership_info_list.Add( obj );
			return false;
		});

		leadership_info_list.Sort((x,y) => {
			// Sorts in ascending leader_order.
			return (x.leader_order - y.leader_order);
		});

		InitGridView();
	}

	private void InitGridView() {
		grid_view.getItemCountHandler = () => {
			return leadership_info_list.Count;
		};
		grid_view.getItemHandler = ( int row, int col ) => {
			GameObject ret = null;
			if ( pool.Count > 0 ) {
				ret = pool.Dequeue();
			} else {
				ret = UnityEngine.Object.Instantiate(leader_info_temp) as GameObject;
			}
			Utils.SetActive( ret, true );
			return ret;
		};
		grid_view.updateItemDataHandler = ( GameObject item, int row, int col ) => {
			// The cell's row and column give a list index, and the card is refilled each time a
			// cell is bound.
			camp_leadership info = leadership_info_list[grid_view.RowColToIndex(row, col)];
			CampLeaderIntroduceItem component = item.GetComponent<CampLeaderIntroduceItem>();
			component.SetData( info );
		};
		grid_view.returnItemHandler = ( GameObject item, int row, int col ) => {
			Utils.SetActive( item, false );
			pool.Enqueue( item );
		};

		grid_view.ReloadData();
	}
}
