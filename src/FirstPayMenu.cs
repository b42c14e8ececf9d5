using UnityEngine;

/// <summary>
/// Top-left first payment icon. PaymentProxy shows it while a first recharge tier is not paid up
/// to or not claimed, with the notice while one is to claim; a tap opens the first payment dialog.
/// </summary>
public class FirstPayMenu : ChromeIconsMenu, ITopLeftIconMenu
{
    public UILabel nameLb;

    public GameObject go { get { return gameObject; } }

    public bool isShown
    {
        get { return App.ProxyMgr.PaymentProxy.HasNotMeetFirstCharge() || App.ProxyMgr.PaymentProxy.HasNotClaimedFirstChargeReward(); }
    }

    public bool hasNotify
    {
        get { return App.ProxyMgr.PaymentProxy.HasNotClaimedFirstChargeReward(); }
    }

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        nameLb.text = DI18n.T("button.first_payment");
    }

    public void OnClickMenu()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.FirstPayDialog);
    }
}
