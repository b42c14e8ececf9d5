/// <summary>
/// The alliance's management tab: asks for the requests to join when shown and lists them.
/// </summary>
public class AllianceManagementMediator : ShowHideMediator<AllianceManagementView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.lblEmpty.text = DI18n.T("alliance.management.no_application");
        View.applicationListView.hdlRequestData = () => ScreenRequests.SendEmpty(common.RequestId.H_ALLIANCE_APPLICATION_LIST);
    }

    public override void OnShow()
    {
        base.OnShow();
        View.applicationListView.hdlRequestData();
    }
}
