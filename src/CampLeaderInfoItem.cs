/*
 * Fills one seat card in the camp leadership view, either from server data or from the config
 * table alone. The card shows either the holder's head icon, level and alliance-tagged name, or an
 * empty slot with a plus button. SetData or SetEmptyData decides which half of the card is
 * visible, and is_set_data lets the parent tell which cards received server data. When an empty
 * seat has an appointment cooldown, the start is stamped from server time, and UpdateTime, called
 * repeatedly by the parent, redraws the time left. The plus button opens the appointment dialog
 * for this seat.
 */
using UnityEngine;
using proto_structs;
using GDSKit;

public class CampLeaderInfoItem : MonoBehaviour {

	public UISprite spr_offcial_icon;
	public UILabel lbl_offcial_name;

	public GameObject obj_leader;
	public UISprite spr_head;
	public UILabel lbl_level;
	public UILabel lbl_name;
	public UIButton btn_remove;

	public GameObject obj_empty;
	public UIButton btn_plus;

	public UILabel lbl_appoint_limit_time;

	private string player_id = string.Empty;
	private bool is_leader = false;
	private bool is_set_data = false;
	private proto_structs.CampPosition position;
	/// <summary>
	/// -1 means no countdown; UpdateTime returns at once for any negative value.
	/// </summary>
	private long end_time = -1L;
	/// <summary>
	/// Server time at which cd was received; elapsed time is measured from it.
	/// </summary>
	private ulong open_serve_time;

	public bool set_data_status {
		get {
			return is_set_data;
		}
	}

	public void SetData( proto_structs.CampPositions info ) {
		// Reset first, so a seat that had a cooldown on an earlier call stops counting unless this
		// data carries a new one.
		end_time = -1L;
		SetPositionInfo( camp_leadership.GetInstance( (int)info.position ) );
		// Only the current camp leader can appoint, so this decides whether the plus button works
		// or the cooldown is shown.
		is_leader = App.ProxyMgr.PlayerProxy.player.campPosition == proto_structs.CampPosition.POSITION_LEADER;
		position = info.position;
		if ( string.IsNullOrEmpty( info.playerId ) ) {
			Utils.SetActive( obj_leader, false);
			Utils.SetActive( obj_empty, true );
			if ( is_leader ) {
				// A positive cd means the seat cannot be filled yet, so the leader sees the
				// countdown label in place of the plus button.
				if ( info.cd <= 0 ) {
					Utils.SetActive( btn_plus.gameObject, true );
					Utils.SetActive( lbl_appoint_limit_time.gameObject, false );
					btn_plus.isEnabled = true;
				} else {
					Utils.SetActive( btn_plus.gameObject, false );
					Utils.SetActive( lbl_appoint_limit_time.gameObject, true );
					end_time = info.cd;
					open_serve_time = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
					UpdateTime();
				}
			} else {
				Utils.SetActive( btn_plus.gameObject, true );
				Utils.SetActive( lbl_appoint_limit_time.gameObject, false );
				btn_plus.isEnabled = false;
			}
		} else {
			player_id = info.playerId;
			Utils.SetActive( obj_leader, true );
			Utils.SetActive( obj_empty, false );
			spr_head.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, info.icon);
			if ( string.IsNullOrEmpty( info.allianceTag ) ) {
				lbl_name.text = info.name;
			} else {
				// A tag "ABC" and name "Name" give "[ABC]Name".
				lbl_name.text = "[" + info.allianceTag + "]" + info.name;
			}
			lbl_level.text = info.level.ToString();
		}
		is_set_data = true;
	}

	public void SetEmptyData( int index ) {
		camp_leadership cur_position = null;
		// The predicate returns false for every row and records a match in cur_position as a side
		// effect; index is 1-based, like leader_order.
		camp_leadership.Find(obj => {
			if (obj.leader_order == index ) {
				cur_position = obj;
			}
			return false;
		});

		// The config row's leader_name is used as the CampPosition value, the same number SetData
		// passes to camp_leadership.GetInstance.
		position = (proto_structs.CampPosition)cur_position.leader_name;
		SetPositionInfo( cur_position );
		Utils.SetActive( obj_leader, false );
		Utils.SetActive( obj_empty, true );
		Utils.SetActive( btn_plus.gameObject, true );
		Utils.SetActive( lbl_appoint_limit_time.gameObject, false );
		if ( App.ProxyMgr.PlayerProxy.player.campPosition == proto_structs.CampPosition.POSITION_LEADER ) {
			btn_plus.isEnabled = true;
		} else {
			btn_plus.isEnabled = false;
		}
	}

	private void SetPositionInfo( camp_leadership info ) {
		spr_offcial_icon.spriteName = info.leader_icon;
		// The key is built from the numeric position, e.g. position 3 gives "camp_leader.3.name".
		lbl_offcial_name.text = DI18n.T( "camp_leader." + ((int)info.leader_name).ToString() + ".name" );
	}

	public void OnButtonPlusClick() {
		Tupple<string, int> data = new Tupple<string, int>();
		data.Item1 = "camp";
		data.Item2 = (int)position;
		App.GUIMgr.OpenDialog( GUIDialogId.AppointPosition, data, null, null, GUIMgr.GUIDialogWaitOption.Inherited );
	}

	public void OnButtonCheckInfoClick() {
		// The player's own card opens the profile dialog; any other player's card opens the
		// operate dialog.
		if ( player_id == App.ProxyMgr.PlayerProxy.playerId ) {
			App.GUIMgr.OpenDialog( GUIDialogId.PlayerInfo, player_id, null, null, GUIMgr.GUIDialogWaitOption.Inherited );
		} else {
			App.GUIMgr.OpenDialog( GUIDialogId.PlayerOperate, player_id, null, null, GUIMgr.GUIDialogWaitOption.Inherited );
		}
	}

	public void UpdateTime() {
		if ( end_time < 0L ) {
			return;
		}
		// Elapsed server time since the data arrived; the label shows end_time minus it, e.g. cd
		// 3600 with 600 elapsed formats 3000.
		ulong passd_time = App.ProxyMgr.ApplicationProxy.CurrentServerTime - open_serve_time;
		lbl_appoint_limit_time.text = DI18n.T( "dialog.camp_info.appoint_left_time" ) + '\n' + TimeFormatter.FormatH2M2S2Trim( (int)end_time - (int)passd_time, -1 );
	}
}
