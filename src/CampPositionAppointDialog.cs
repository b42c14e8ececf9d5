/*
 * Dialog that lists candidates for a camp or capital position in a recycling grid, lets the player
 * pick one and, after a double confirmation, asks the matching proxy to appoint that player. Its
 * mediator sets the position fields and the selection handler before the candidate list arrives
 * through InitGridList. Because grid cells are pooled and reused, the selection is matched by
 * player id. A returned selected cell is held out of the pool, and when a recycled cell is bound
 * to the selected player's row, now_select moves to that cell.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class CampPositionAppointDialog : GUIDialog {

	public enum PositionType {
		camp,
		capital,
	}

	public UILabel lbl_title;
	public UILabel lbl_confirm;
	public GridView grid_view;
	public UIButton btn_confirm;
	public GameObject player_template;

	/// <summary>
	/// Given to each newly cloned cell as its click callback; pooled cells keep the handler they
	/// were made with.
	/// </summary>
	public System.Action<CampPositionCandidateItem> handler;
	public CampPositionCandidateItem now_select;
	public proto_structs.CampPosition now_position;
	public proto_structs.CapitalPosition now_Capital_position;
	/// <summary>
	/// Decides which proxy call and which name key OnConfirmClick uses.
	/// </summary>
	public PositionType position_typ;

	private List<proto_structs.CampPositionSuitableRole> candidate_list;
	private Queue<GameObject> pool = new Queue<GameObject>();
	// The selected player's cell, kept out of the pool while its row is out of view.
	private GameObject held_item;

	private RpCampPositionSuitableRoles roles;


	public void Init() {
		lbl_title.text = DI18n.T( "dialog.camp_leader.appoint.title" );
		lbl_confirm.text = DI18n.T( "button.confirm" );
		// Confirm stays off until a candidate is picked.
		btn_confirm.isEnabled = false;
	}

	public void InitGridList( object param ) {
		// param is expected to be the server's suitable-roles reply, and its roles list becomes
		// the grid's data.
		roles = param as RpCampPositionSuitableRoles;
		candidate_list = roles.roles;

		grid_view.getItemCountHandler = () => (candidate_list != null ? candidate_list.Count : 0);
		grid_view.getItemHandler = ( row, col ) => {
			GameObject ret = null;
			// The held cell goes back to the pool once it no longer belongs to the current
			// selection, so at most one cell is kept out.
			if ( held_item != null && (now_select == null || held_item != now_select.gameObject) ) {
				pool.Enqueue(held_item);
				held_item = null;
			}
			if ( pool.Count > 0 ) {
				ret = pool.Dequeue();
			}else{
				// Only fresh clones get the click handler wired.
				ret = Instantiate(player_template) as GameObject;
				CampPositionCandidateItem component = ret.GetComponent<CampPositionCandidateItem>();
				component.chose_handler = handler;
			}
			
			Utils.SetActive(ret, true);
			
			return ret;
		};
		
		grid_view.updateItemDataHandler = ( item, row, col ) => {
			var candidate = candidate_list[ grid_view.RowColToIndex(row,col) ];
			CampPositionCandidateItem component = item.GetComponent<CampPositionCandidateItem>();
			// Restores the tick when a pooled cell is reused for the selected player's row, and the
			// selection moves to that cell, so a later pick clears the tick it shows.
			bool selected = (now_select == null ? false : now_select.ID.Equals(candidate.playerId));
			if ( selected ) {
				now_select = component;
			}
			component.SetData( candidate, selected );
		};
		
		grid_view.returnItemHandler = ( item, row, col ) => {
			Utils.SetActive( item, false );
			// The selected cell is held rather than pooled; a different cell held before is
			// released first so it is not lost.
			if ( now_select != null && item == now_select.gameObject ) {
				if ( held_item != null && held_item != item ) {
					pool.Enqueue(held_item);
				}
				held_item = item;
				return;
			}
			pool.Enqueue(item);
		};
		
		grid_view.ReloadData();
	}

	public void OnConfirmClick() {
		// Clicks before any pick do nothing.
		if ( now_select == null ) {
			return;
		}

		System.Action success_hanler;

		Dictionary< string, object > dic = new Dictionary<string,object>();
		// Fills the confirmation text with the player's name and the localized position name.
		dic.Add( "player_name", now_select.Name );
		if ( position_typ == PositionType.camp ) {
			// The appointment is sent only when the player accepts the popup; on success a toaster
			// shows and this dialog closes.
			success_hanler = () => {
				App.ProxyMgr.CampLeadershipProxy.RequestAppointCampPosition(now_select.ID
				                                                            , now_position
				                                                            , () => {
					App.GUIMgr.ShowTextToaster( DI18n.T( "toaster.camp_leader_appoint_successfully" ));
					CloseSelf();
				});
			};
			// now_position 2 gives the key "camp_leader.2.name".
			dic.Add( "leader_name", DI18n.T("camp_leader." + ((int)now_position).ToString() + ".name"));
		} else {
			success_hanler = () => {
				App.ProxyMgr.CapitalWarProxy.RequestSetUpCapitalPosition( now_select.ID, now_Capital_position, () => {
					App.GUIMgr.ShowTextToaster( DI18n.T( "toaster.camp_leader_appoint_successfully" ));
					CloseSelf();
				});
			};
			dic.Add( "leader_name", DI18n.T("kingdom_leader." + ((int)now_Capital_position).ToString() + ".name"));
		}


		// The popup gets the message and the action as a pair.
		App.GUIMgr.OpenDialog( GUIDialogId.DoubleConfirm
		                      ,new Tupple<string, System.Action>( DI18n.T( "popup.camp_leader.appoint", dic ), success_hanler ));
	}
}
