/*
 * Casts the param to the rule list and hands it to the view.
 */
using System.Collections.Generic;
using proto_structs;

public class TournamentRuleMediator : Mediator<TournamentRuleDialog> {
	public override void OnOpen(object param) {
		var a = param as List<TournamentRules>;
		this.View.SetData(a);
	}
}
