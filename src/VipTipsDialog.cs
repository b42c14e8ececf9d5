/*
 * View for the VIP tips dialog. It holds the label, sprite, button and container references that
 * the mediator fills and toggles. Init writes the fixed localized title, reset tip and button
 * texts.
 */
using UnityEngine;
using GDSKit;

public class VipTipsDialog : GUIDialog
{
	public UILabel lblTitle;
	public UILabel lblCanBuyTime;
	public GameObject objVipIncrease;
	public UISprite sprVipIcon;
	public UILabel lblVipIncreaseFront;
	public UILabel lblVipIncreaseLevel;
	public UILabel lblVipIncreaseEnd;
	public UILabel lblResetTips;
	public UILabel lblContent;
	public GameObject objUpgradeVIP;
	public UILabel lblUpgradeBtnText;
	public UIButton btnUpgradeVIP;
	public GameObject objConfirm;
	public UILabel lblConfirmText;
	public UIButton btnConfirm;

	public void Init ()
	{
		lblTitle.text = DI18n.T("dialog.super_pve_all_max");
		lblResetTips.text = DI18n.T("dialog.super_pve_atk_num.buy_reset");
		lblUpgradeBtnText.text = DI18n.T("button.upgrade_vip");
		lblConfirmText.text = DI18n.T("button.confirm");
	}
}
