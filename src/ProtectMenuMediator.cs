/*
 * Drives the protection countdown. On open, and then on every update tick, it passes the remaining
 * new-user protection time to the view. When protection is over, it posts a buff-list update event
 * once.
 */
using System;
using UnityEngine;
using EventKit;

public class ProtectMenuMediator : Mediator<ProtectMenu>
{
	bool post_protect_end_event = false;

	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		
		UpdateView();
		App.UpdateMgr.AddUpdate(UpdateView);
	}

	public override void OnRemove()
	{
		App.UpdateMgr.RmvUpdate(UpdateView);
		base.OnRemove();
	}

	void UpdateView()
	{
		// While the view is hidden, it is kept inactive and no time is computed.
		if (View.isHidden)
		{
			Utils.SetActive(View.gameObject, false);
			return;
		}

		var current_time = Convert.ToInt64(App.ProxyMgr.ApplicationProxy.CurrentServerTime);
		var protect_end_time = App.ProxyMgr.CityProxy.city.defenseUntil;
		if (protect_end_time > current_time && App.ProxyMgr.CityProxy.city.defenseUntilType.Equals("NEW_USER")) {
			View.SetTime(Convert.ToInt32(protect_end_time - current_time));
			post_protect_end_event = false;
		} else if (!post_protect_end_event) {
			App.EventMgr.Post(EventId.OnBuffDialogListUpdate, null);
			post_protect_end_event = true;
		}
	}
}
