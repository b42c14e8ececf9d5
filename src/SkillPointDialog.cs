/*
 * Dialog for buying points. InitStatic fills its title, buy text, result text and VIP upgrade
 * description from a BuyPointInfo, and localizes only the VIP button label itself.
 */
using UnityEngine;

public class SkillPointDialog : GUIDialog
{
    public GameObject objBuyRoot;
    public GameObject objInfoRoot;
    public GameObject objIncVipRoot;

    public UILabel lblTitle;
    public UILabel lblBuyResult;    

    public UILabel lblBuy;
    public UIButton btnBuy;
    public UILabel lblGold;             // 黄金数量
    public UILabel lblBuyTimes;         // 已购买次数

    public GameObject objNextVipRoot;   // 下一级VIP信息
    public UISprite sprNextVip;         // VIP级别图标
    public UILabel lblNextVipFront;     // 再购买1点将增加VIP
    public UILabel lblNextVipEnd;       // xx等级
    public UILabel lblNextVipLevel;     // xx等级
    public TooltipBtn tip;

    public UILabel lblIncreaseVip;
    public UILabel lblIncreaseVipDesc;
    public UIButton btnIncreaseVip;

    public void InitStatic(BuyPointInfo info)
    {
        lblTitle.text = info.strTitle;
        lblBuy.text = info.strBuy;
        lblBuyResult.text = info.strBuyResult;
        // The tooltip button shows only when info.strMsg is neither null nor empty.
        tip.gameObject.SetActive(!string.IsNullOrEmpty(info.strMsg));
        tip.msg = info.strMsg;

        lblIncreaseVip.text = DI18n.T("button.upgrade_vip");
        lblIncreaseVipDesc.text = info.strIncreaseVipDesc;
    }
}
