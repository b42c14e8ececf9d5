/*
 * Mediator that wires the appointment dialog. It routes both candidate-list events into
 * InitGridList, sets the dialog's position from the opening parameter and requests the matching
 * list. It also keeps a single ticked candidate.
 */
using System;
using proto_structs;
using GDSKit;

public class CampPositionAppointMediator : Mediator<CampPositionAppointDialog> {
	public override void OnRegister () {
		base.OnRegister ();
		AddListener( EventId.OnPositoionSuitableListUpdate, View.InitGridList );
		AddListener( EventId.OnDebuffPositionSuitableListReceived, View.InitGridList );

		View.handler = OnCandidateSelect;
	}

	public override void OnOpen ( object param ) {
		base.OnOpen ( param );
		var data = param as Tupple<string, int>;
		// Item1 "camp" means a camp position, and any other value a capital position; Item2
		// carries the position number.
		if ( data.Item1.Equals( "camp" ) ) {
			View.now_position = (proto_structs.CampPosition)data.Item2;
			View.position_typ = CampPositionAppointDialog.PositionType.camp;
			App.ProxyMgr.CampLeadershipProxy.RequestCampPositionSuitableList();
		} else {
			View.now_Capital_position = (proto_structs.CapitalPosition)data.Item2;
			View.position_typ = CampPositionAppointDialog.PositionType.capital;
			// Capital positions marked 1 use the camp suitable list; the others ask the capital
			// war proxy for the debuff role list.
			if ( kingdom_leadership.GetInstance( data.Item2 ).positive_negative == 1 ) {
				App.ProxyMgr.CampLeadershipProxy.RequestCampPositionSuitableList();
			} else {
				App.ProxyMgr.CapitalWarProxy.RequestDebuffRoleList();
			}
		}

		View.Init();
	}

	private void OnCandidateSelect( CampPositionCandidateItem item ) {
		// Clears the earlier tick before ticking the new cell, then enables confirm.
		if ( View.now_select != null ) {
			View.now_select.SetCheckStatus( false );
		}

		View.now_select = item;
		View.now_select.SetCheckStatus( true );
		View.btn_confirm.isEnabled = true;
	}
}
