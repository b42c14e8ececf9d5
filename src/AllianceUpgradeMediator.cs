/// <summary>
/// Shows the alliance's level and power; contribute opens the contribution tab of the alliance.
/// </summary>
public class AllianceUpgradeMediator : Mediator<AllianceUpgradeDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        proto_structs.AllianceInfo info = App.ProxyMgr.AllianceProxy.allianceInfo;
        View.SetTexts(DI18n.T("dialog.alliance.upgrade.title"), DI18n.T("dialog.alliance.upgrade.desc"), DI18n.T("button.contribute"));
        View.lblLevel.text = info != null ? info.level.ToString() : string.Empty;
        View.lblPower.text = info != null ? info.power.ToString() : string.Empty;
        View.hdlOk = () => View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, () =>
            App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.AllianceView, null, false, AllianceFuncMenuId.Contribute));
    }
}
