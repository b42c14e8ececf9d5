/*
 * Opens the player leaderboard from a Tupple param. Item1 goes to the request, and Item2 chooses
 * the total ranking (true) or the tier ranking (false). The reply fills the view.
 */
using proto_structs;
using UnityEngine;

public class TournamentPlayerRankMediator : Mediator<TournamentPlayerRankDialog> {
	public override void OnOpen (object param) {
		var p = param as Tupple<string, bool>;
		if(p.Item2){
			App.ProxyMgr.TournamentProxy.RequestTournamentTotalRankPlayer(p.Item1, delegate(object obj) {
				var o = obj as RpTournamentPlayerRankList;
				this.View.SetData(o);
			});
		} else{
			App.ProxyMgr.TournamentProxy.RequestTournamentTierRankPlayer(p.Item1, delegate(object obj) {
				var o = obj as RpTournamentPlayerRankList;
				this.View.SetData(o);
			});
		}
	}
}
