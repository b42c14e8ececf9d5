/*
 * One candidate cell in the appointment grid: it shows a role's head, level and name, keeps the id
 * and name for confirmation, passes clicks to chose_handler and shows or hides the tick sprite.
 */
using System;
using UnityEngine;
using proto_structs;

public class CampPositionCandidateItem : MonoBehaviour {
	
	public UISprite spr_head;
	public UILabel lbl_level;
	public UILabel lbl_name;
	public UISprite spr_check_bg;

	public Action<CampPositionCandidateItem> chose_handler;

	private string id;
	private string name;

	public string ID {
		get {
			return id;
		}
	}

	public string Name {
		get {
			return name;
		}
	}
	
	public void SetData(proto_structs.CampPositionSuitableRole role, bool status) {
		id = role.playerId;
		name = role.name;
		spr_head.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, role.icon);
		lbl_level.text = role.level.ToString();
		lbl_name.text = role.name;

		// The tick follows the caller's flag, so a reused cell drops a stale tick.
		SetCheckStatus( status );
	}

	public void OnCandidateClick() {
		if ( chose_handler != null ) {
			chose_handler( this );
		}
	}

	public void SetCheckStatus( bool is_checked = false ) {
		if ( is_checked ) {
			Utils.SetActive( spr_check_bg.gameObject, true );
		} else {
			Utils.SetActive( spr_check_bg.gameObject, false );
		}
	}
}
