/*
 * Connects the login-reward view to ActivityLoginProxy: opening builds and redraws the items and
 * requests the reward list, reward and player events redraw the view, and the claim button asks
 * the proxy to claim and shows a toaster on success.
 */
using UnityEngine;

public class ActivityLoginRewardMediator : Mediator<ActivityLoginRewardView>
{
	public override void OnRegister()
	{
		base.OnRegister();
		EventDelegate.Add(View.btnGet.onClick, OnClickGetButton);
		AddListener(EventId.ActivityLoginReward, (param)=>{
			View.UpdateAllItems();
		});
		AddListener(EventId.PlayerUpdate, (param)=>{
			// The player event may arrive after the view is gone, hence the null check.
			if (View != null)
				View.UpdateAllItems();
		});
	}

	public override void OnOpen (object param)
	{
		base.OnOpen (param);
		View.InitAllItems();
		View.UpdateAllItems();

		App.ProxyMgr.ActivityLoginProxy.GetRewardList();
	}

	public override void OnBeforeRemove()
	{
		base.OnBeforeRemove();
		View.scrollItemList.gameObject.SetActive(false);
	}

	public void OnClickGetButton()
	{
		App.ProxyMgr.ActivityLoginProxy.ClaimReward(()=>{
			App.GUIMgr.ShowTextToaster(DI18n.T("toaster.loginreward.success"));
		});
	}
}
