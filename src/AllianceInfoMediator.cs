/// <summary>
/// The alliance's info tab: shows the alliance (AllianceProxy) and asks for it again when shown;
/// its buttons write to all members, open the upgrade and language dialogs, and leave the alliance
/// after a confirmation. A member whose rank may change the banner has a button that opens the banner
/// editor; the banner it saves (AllianceChangeFlagConfirm) is sent to the server.
/// </summary>
public class AllianceInfoMediator : ShowHideMediator<AllianceInfoView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        UIEventListener.Get(View.btnMail.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.NewMail, App.ProxyMgr.AllianceProxy.allianceInfo);
        UIEventListener.Get(View.btnUpgrade.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.AllianceUpgrade);
        UIEventListener.Get(View.btnLanguage.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.AnnianceChangeLanguage);
        UIEventListener.Get(View.btnQuit.gameObject).onClick = go =>
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, System.Action>(DI18n.T("popup.alliance.quit"), App.ProxyMgr.AllianceProxy.QuiteAlliance));
        AddListener(EventId.AllianceInfoReceived, param => Refresh());
        UIEventListener.Get(View.btnBanner.gameObject).onClick = go => AllianceBannerMediator.Edit(View, View.bannerRoot, App.ProxyMgr.AllianceProxy.allianceInfo.flag);
        AddListener(EventId.AllianceChangeFlagConfirm, param =>
        {
            string flag = AllianceBannerMediator.EditedFlag(View.bannerRoot);
            if (flag != null)
            {
                App.ProxyMgr.AllianceProxy.ChangeAllianceFlag(flag);
            }
        });
    }

    public override void OnShow()
    {
        base.OnShow();
        View.btnBanner.gameObject.SetActive(App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.change_flag));
        Refresh();
        App.ProxyMgr.AllianceProxy.GetAllianceInfo();
    }

    void Refresh()
    {
        proto_structs.AllianceInfo info = App.ProxyMgr.AllianceProxy.allianceInfo;
        if (info == null)
        {
            return;
        }
        View.lblName.text = "[" + info.tag + "]" + info.name;
        View.lblLeader.text = info.leaderName;
        View.lblLevel.text = info.level.ToString();
        View.lblMembers.text = info.memberCount.ToString();
        View.lblPower.text = info.power.ToString();
        View.banner.SetFlagStr(info.flag);
    }
}
