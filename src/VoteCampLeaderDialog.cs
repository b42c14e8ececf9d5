/*
 * Candidate list dialog for either the current camp leader vote or the previous one, shown in a
 * recycling grid of pooled cells. Init records which mode is active and requests the matching
 * data. When a reply event arrives, the handler for the other mode ignores it, and the matching
 * handler copies the list from the proxy and rebuilds the grid. Each cell gets the candidate, the
 * id the player voted for and whether voting is live.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class VoteCampLeaderDialog : GUIDialog {

	public GameObject player_template;
	public GridView player_grid_view;

	public UILabel lbl_no_candidate;

	public string vote_player_id;
	public List<proto_structs.CampCandidate> candidate_list;
	public Action<string> vote_hander;

	private Queue<GameObject> pool = new Queue<GameObject>();

	/// <summary>
	/// Decides which reply handler acts, and is passed to every cell.
	/// </summary>
	private bool is_running_vote = true;

	public void Init( VoteDialogType type ) {
		Utils.SetActive( player_template.gameObject, false );
		switch ( type ) {
		case VoteDialogType.now:
			is_running_vote = true;
			App.ProxyMgr.CampLeadershipProxy.RequestSignUpInfo();
			break;
		case VoteDialogType.prior:
			is_running_vote = false;
			App.ProxyMgr.CampLeadershipProxy.RequestPirorVoteList();
			break;
		default:
			break;
		}
	}

	private void InitGridList() {
		// The empty-list notice shows only for the running vote; a past vote with no candidates
		// shows an empty grid.
		if ( candidate_list.Count == 0 && is_running_vote ) {
			Utils.SetActive( lbl_no_candidate.gameObject, true );
			lbl_no_candidate.text = DI18n.T( "dialog.camp_election.list_empty" );
		} else {
			Utils.SetActive( lbl_no_candidate.gameObject, false );
		}

		player_grid_view.getItemCountHandler = () => (candidate_list != null ? candidate_list.Count : 0);
		player_grid_view.getItemHandler = ( row, col ) => {
			GameObject ret = null;
			if ( pool.Count > 0 ) {
				ret = pool.Dequeue();
			}else{
				ret = Instantiate(player_template) as GameObject;
				VoteDialogPlayerItem component = ret.GetComponent<VoteDialogPlayerItem>();
				// Only fresh clones get the vote handler wired.
				component.vote_click_handler = vote_hander;
			}
			
			Utils.SetActive(ret, true);
			
			return ret;
		};
		
		player_grid_view.updateItemDataHandler = ( item, row, col ) => {
			var candidate = candidate_list[ player_grid_view.RowColToIndex(row,col) ];
			VoteDialogPlayerItem component = item.GetComponent<VoteDialogPlayerItem>();
			component.SetData( candidate, vote_player_id, is_running_vote );
		};
		
		player_grid_view.returnItemHandler = ( item, row, col ) => {
			Utils.SetActive( item, false );
			pool.Enqueue(item);
		};
		
		player_grid_view.ReloadData();
	}

	public void OnPriorCandidateListReceived( object obj ) {
		// Acts only in prior-vote mode.
		if ( is_running_vote ) {
			return;
		}
		candidate_list = App.ProxyMgr.CampLeadershipProxy.piror_vote_info.candidateInfo;
		InitGridList();
	}

	public void OnCandidateListReceive( object obj ) {
		if ( !is_running_vote ) {
			return;
		}
		// A null or empty id from the proxy becomes an empty string before it is passed to each
		// cell.
		if ( string.IsNullOrEmpty(App.ProxyMgr.CampLeadershipProxy.sign_in_view_info.myVotePlayerId) ) {
			vote_player_id = string.Empty;
		}else{
			vote_player_id = App.ProxyMgr.CampLeadershipProxy.sign_in_view_info.myVotePlayerId;
		}
		candidate_list = App.ProxyMgr.CampLeadershipProxy.sign_in_view_info.candidateInfo;
		InitGridList();
	}
}
