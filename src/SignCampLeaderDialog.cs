/*
 * Dialog for signing up as a camp leader candidate. It fills in a localized declaration with the
 * camp name, shows the sign-up gold cost from a config parameter and caps the input at 20
 * characters. It sends the declaration through the proxy.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class SignCampLeaderDialog : GUIDialog {
	public UILabel lbl_word_limit;
	public UIInput input_content;
	public UILabel lbl_sign;
	public UILabel lbl_cost;

	public void Init() {
		lbl_word_limit.text = DI18n.T( "dialog.camp_election.sign_up_declaration_desc" );
		Dictionary< string, object > dic = new Dictionary<string, object>();
		dic.Add( "camp_name", DI18n.T("common.camp"+((int)App.ProxyMgr.PlayerProxy.player.campType).ToString()));
		input_content.value = DI18n.T( "dialog.camp_election.sign_up_declaration_default", dic );
		lbl_sign.text = DI18n.T( "button.campleader_election" );
		// The cost string is read straight from the parameter table.
		lbl_cost.text = GDSKit.parameter.GetInstance( "camp_leadership_sign_up_cost_gold" ).parameter_value;
	}

	public void OnBtnSignClick() {
		App.ProxyMgr.CampLeadershipProxy.RequestSignCampLeader( input_content.value
		                                                       , () => {
			App.ProxyMgr.CampLeadershipProxy.RequestSignUpInfo( () => {
				App.ProxyMgr.CampLeadershipProxy.RequestSignUpInfo();
			});
			CloseSelf();
		});
	}

	public void OnInputValueChange() {
		// Keeps only the first 20 characters.
		if ( input_content.value.Length > 20 ) {
			input_content.value = input_content.value.Substring(0, 20);
		}
	}
}
