/*
 * Shows one rally point child for each received alliance reinforcement team. The view is refreshed
 * on open and whenever reinforcements arrive.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class ReinforceBuildingMediator : CityBuildingMediator
{
	CityBuildingReinforce mRallyPoint;

	public override void OnRegister()
	{
		base.OnRegister();
		mRallyPoint = gameObject.GetComponent<CityBuildingReinforce>();
		AddListener(EventId.AllianceReinforceReceived, OnReinforceDataUpdate);
	}

	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		OnReinforceDataUpdate(null);
	}
	
	void OnReinforceDataUpdate(object param)
	{
		List<RpReinforceTeam> teams = App.ProxyMgr.MarchProxy.ReinforceTeams;
		// Only indices 0 to 9 are touched, so teams beyond ten get no child.
		for (int i = 0; i < 10; i++)
		{
			mRallyPoint.SetChildActive(i, i < teams.Count);
		}

		// With no teams, the first child is still kept visible.
		if (teams.Count == 0)
		{
			mRallyPoint.SetChildActive(0, true);
		}
	}
}
