/*
 * Passes the param, cast to a list of reward tiers, straight into the view's SetData.
 */
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class TournamentRankRewardMediator : Mediator<TournamentRankRewardDialog>
{
	public override void OnOpen (object param)
	{
		var list = param as List<TournamentRankReword>;
		this.View.SetData (list);
	}	
}
