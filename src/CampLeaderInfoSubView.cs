/*
 * Camp leadership tab that lays out seven seat cards in a fixed pattern, fills them from the
 * proxy's leadership info and shows the camp announcement. Init builds the cards once and turns
 * the mail and announcement controls on or off by the player's own position. UpdateInfos then maps
 * each server position to its card through the config order, and cards the server did not mention
 * get config-only empty data. The announcement input is capped at 50 characters and submitted
 * through the proxy, and UpdateTimes forwards ticks to every card's countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GDSKit;
using proto_structs;

public class CampLeaderInfoSubView : CampLeaderBaseSubView {
	public UILabel lbl_announce_title;
	public GameObject btn_change_announce;
	public UIButton btn_send_mail;
	public UILabel lbl_group_mail;

	public GameObject drag_content;
	public Transform start_anchor_x;
	public Transform top_anchor_y;
	public Transform mind_anchor_y;
	public Transform bottom_anchor_y;
	public TooltipBtn btn_tip;

	public UIInput input_area;

	public CampLeaderInfoItem item_temp;
	private RpCampLeaderShipInfo camp_leaders_info;

	/// <summary>
	/// Horizontal spacing between card columns, in local units.
	/// </summary>
	private int distance = 480;

	/// <summary>
	/// The index is leader_order minus one; Init fixes the order as the middle card of column 0,
	/// then the top and bottom card of each later column.
	/// </summary>
	private List<CampLeaderInfoItem> leaders_list = new List<CampLeaderInfoItem>();

	public override void Init () {
		btn_tip.msg = DI18n.T("hints.camp_info");
		lbl_announce_title.text = DI18n.T( "dialog.camp_info.notice" );
		lbl_group_mail.text = DI18n.T( "button.alliance_mail" );
		// Masses get no mail button; every other position gets one.
		if ( App.ProxyMgr.PlayerProxy.player.campPosition == proto_structs.CampPosition.POSITION_MASSES ) {
			Utils.SetActive( btn_send_mail.gameObject, false );
		} else {
			Utils.SetActive( btn_send_mail.gameObject, true );
		}
		if ( App.ProxyMgr.PlayerProxy.player.campPosition == proto_structs.CampPosition.POSITION_LEADER ) {
			Utils.SetActive( btn_change_announce, true );
			// With the collider off, non-leaders cannot focus the announcement input, so they can
			// read it but not edit it.
			input_area.GetComponent<BoxCollider>().enabled = true;
		} else {
			Utils.SetActive( btn_change_announce, false );
			input_area.GetComponent<BoxCollider>().enabled = false;
		}

		// Column 0 holds one card at middle height, and columns 1 to 3 hold a top and a bottom
		// card each, giving 7 cards. X is start + i*480, so column 2 sits 960 units right of the
		// start.
		for ( int i = 0;  i < 4; i++ ) {
			if ( i == 0 ) {
				CampLeaderInfoItem item = UnityEngine.Object.Instantiate(item_temp) as CampLeaderInfoItem;
				Utils.SetActive( item.gameObject, true );
				Utils.AddChildAndReset(drag_content, item.gameObject, true, true );
				item.transform.localPosition = new Vector3( start_anchor_x.localPosition.x + i * distance,
				                                               mind_anchor_y.localPosition.y, 0);
				leaders_list.Add( item );
			} else {
				CampLeaderInfoItem item1 = UnityEngine.Object.Instantiate(item_temp) as CampLeaderInfoItem;
				Utils.AddChildAndReset(drag_content, item1.gameObject, true, true );
				Utils.SetActive( item1.gameObject, true );
				item1.transform.localPosition = new Vector3( start_anchor_x.localPosition.x + i * distance,
				                                               top_anchor_y.localPosition.y, 0);
				leaders_list.Add( item1 );

				CampLeaderInfoItem item2 = UnityEngine.Object.Instantiate(item_temp) as CampLeaderInfoItem;
				Utils.AddChildAndReset(drag_content, item2.gameObject, true, true );
				Utils.SetActive( item2.gameObject, true );
				item2.transform.localPosition = new Vector3( start_anchor_x.localPosition.x + i * distance,
				                                               bottom_anchor_y.localPosition.y, 0);
				leaders_list.Add( item2 );
			}
		}
	}

	public void UpdateInfos() {
		camp_leaders_info = App.ProxyMgr.CampLeadershipProxy.camp_leaders_info;
		string display_announcement;
		// An empty announcement falls back to a localized default with the player's camp name
		// filled in.
		if ( string.IsNullOrEmpty(camp_leaders_info.Announcement ) ) {
			Dictionary< string, object > dic = new Dictionary<string, object>();
			dic.Add( "camp_name", DI18n.T("common.camp"+((int)App.ProxyMgr.PlayerProxy.player.campType).ToString()));
			display_announcement = DI18n.T( "dialog.camp_info.default_notice", dic );
		} else {
			display_announcement = camp_leaders_info.Announcement;
		}
		input_area.value = display_announcement;

		// Each entry goes to the card at its leader_order minus one, e.g. leader_order 3 lands on
		// index 2, the bottom card of column 1.
		for ( int i = 0; i < camp_leaders_info.positions.Count; i ++ ) {
			leaders_list[GetOrderIndex((int)camp_leaders_info.positions[i].position)].SetData( camp_leaders_info.positions[i] );
		}

		// Cards that got server data are skipped; the rest get i+1 because SetEmptyData matches
		// the 1-based leader_order.
		for ( int i = 0; i < leaders_list.Count; i ++ ) {
			if ( !leaders_list[i].set_data_status ) {
				leaders_list[i].SetEmptyData(i+1);
			}
		}

	}

	public void OnCampAnnounceSubmit() {
		// The input is deselected before the text is sent; the null argument passes no callback.
		input_area.isSelected = false;
		App.ProxyMgr.CampLeadershipProxy.RequestChangeCampAnnouncement( input_area.value, null );
	}

	public void OnCampAnnounceChange() {
		// On each change, typed text is cut to its first 50 characters.
		if ( input_area.value.Length > 50 ) {
			input_area.value = input_area.value.Substring( 0, 50 );
		}
	}

	public void OnSendMailClicke() {
		// Opens the mail composer with the player's camp type as its parameter.
		App.GUIMgr.OpenDialog( GUIDialogId.NewMail, App.ProxyMgr.PlayerProxy.player.campType, null, null, GUIMgr.GUIDialogWaitOption.Inherited );
	}

	public void UpdateTimes() {
		for ( int i = 0; i < leaders_list.Count; i ++ ) {
			leaders_list[i].UpdateTime();
		}
	}

	private int GetOrderIndex( int key ) {
		// Maps a position number to its card index, e.g. leader_order 1 maps to 0.
		return camp_leadership.GetInstance( key ).leader_order - 1;
	}
}
