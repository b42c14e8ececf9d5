/*
 * Shows how many super PVE attacks the player has left and, below the top VIP level, how many more
 * the next level would give, with a button that leads to the payment dialog. The VIP config row is
 * read once in OnRegister and reused by every OnOpen.
 */
using System.Collections.Generic;
using UnityEngine;
using GDSKit;
using EventKit;

public class VipTipsMediator : Mediator<VipTipsDialog> 
{
	GDSKit.vip vipConfData;
	
	public override void OnRegister ()
	{
		base.OnRegister ();
		this.View.Init ();
		vipConfData = App.ProxyMgr.VIPProxy.GetGds(App.ProxyMgr.PlayerProxy.player.vipExperience);
		UIEventListener.Get(this.View.btnUpgradeVIP.gameObject).onClick += OnUpgradeVIPClicked;
		UIEventListener.Get(this.View.btnConfirm.gameObject).onClick += OnConfirmClicked;
	}

	public override void OnOpen (object param)
	{
		base.OnOpen (param);

		this.View.lblVipIncreaseFront.text = "(";
		Dictionary<string,object> dic = new Dictionary<string, object>();
		vip gds = null;
		// At the cap only the confirm button shows and the increase row is hidden.
		if (vipConfData.vip_level >= App.ProxyMgr.VIPProxy.MaxVIPLevel) 
		{
			this.View.lblVipIncreaseLevel.text = vipConfData.vip_level.ToString ();
			Utils.SetActive(View.objConfirm, true);
			Utils.SetActive(View.objUpgradeVIP, false);
			Utils.SetActive(View.objVipIncrease, false);
			this.View.lblContent.text = DI18n.T("dialog.super_pve_atk_num_all.vip_max"); 
		}
		else
		{
			gds = App.ProxyMgr.VIPProxy.GetGds (vipConfData.vip_level+1);
			this.View.lblVipIncreaseLevel.text = (vipConfData.vip_level+1).ToString ();
			Utils.SetActive(View.objConfirm, false);
			Utils.SetActive(View.objUpgradeVIP, true);
			this.View.lblContent.text = DI18n.T("dialog.super_pve_atk_num_all_max"); 
			// Extra attacks are the next level's total minus the current one; for example, totals
			// of 10 and 8 give "2".
			dic.Add("extra_times", (gds.attack_super_pve_total_times - vipConfData.attack_super_pve_total_times).ToString());
			this.View.lblVipIncreaseEnd.text = DI18n.T ("dialog.stamina.vip_extra_times",dic)+")";
			this.View.sprVipIcon.MakePixelPerfect ();

		}
		// The bracketed hex values are color tags in the label text, placed around the count left
		// today and the daily total.
		this.View.lblCanBuyTime.text = DI18n.T("dialog.super_pve_all_max")+" [c4b596]"+App.ProxyMgr.PveProxy.SuperPveLeftAttackTimes.dayLeft.ToString()+"[f0c067]/"+vipConfData.attack_super_pve_total_times.ToString();
	}

	private void OnUpgradeVIPClicked(GameObject go)
	{
		this.View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore,null);
		// The tips dialog closes before the payment dialog opens.
		App.GUIMgr.OpenDialog(GUIDialogId.Payment, null, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
	}

	private void OnConfirmClicked(GameObject go)
	{
		this.View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore,null);
	}
}
