using proto_structs;

/// <summary>
/// The alliance's management tab: asks for the requests to join when shown and lists them, or says
/// there are none.
/// </summary>
public class AllianceManagementMediator : ShowHideMediator<AllianceManagementView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.lblEmpty.text = DI18n.T("alliance.management.no_application");
        View.applicationListView.hdlRequestData = () => ScreenRequests.SendEmpty(common.RequestId.H_ALLIANCE_APPLICATION_LIST);
        AddListener(EventId.AllianceApplicationstReceived, param =>
        {
            var list = (param as RpAllianceApplicationList).applicationList;
            View.lblEmpty.gameObject.SetActive(list.Count == 0);
            View.applicationListView.SetData(list);
        });
    }

    public override void OnShow()
    {
        base.OnShow();
        View.applicationListView.hdlRequestData();
    }
}
