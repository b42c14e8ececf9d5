/// <summary>
/// Drives the camp-leader election window. On register it subscribes to the leader-list, sign-up,
/// auto tab change and heartbeat events, requests sign-up and leadership info, and initialises the
/// view. Each event goes to the matching sub-view, looked up by its SubViewType index, and the
/// heartbeat updates the countdowns of both the election tab and the information tab. Show and hide
/// are tracked so that auto tab changes are ignored while the window is hidden.
/// </summary>
public class CampLeaderElectMediator : ShowHideMediator<CampLeaderElectView>
{
    bool show_status = true;

    //--------------------------------------------------------------------------
    // override
    //--------------------------------------------------------------------------
    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.OnCampLeadersInfoUpdate, OnLeadersListReceived);
        AddListener(EventId.OnLeaderSignInfoUpdate, OnLeaderShipCampaignReceived);

        AddListener(EventId.CampLeaderElectViewAotoChange, OnAutoChangeAction);
        AddListener(EventId.HeartBeat, OnHeartBeatAction);
   
        // The replies to these requests arrive through the listeners added above.
        App.ProxyMgr.CampLeadershipProxy.RequestSignUpInfo();
        App.ProxyMgr.CampLeadershipProxy.RequestCampLeaderShipInfo();
        
        View.Init();
    }

    public override void OnHide()
    {
        base.OnHide();
        show_status = false;
    }

    public override void OnShow()
    {
        base.OnShow();
        show_status = true;
    }
    
    void OnLeaderShipCampaignReceived(System.Object obj)
    {
        CampLeaderElectSubView sub_view = View.base_sub_views[(int)CampLeaderElectView.SubViewType.elect] as CampLeaderElectSubView;
        sub_view.UpdateInfos();
    }

    void OnHeartBeatAction(System.Object obj)
    {
        CampLeaderElectSubView sub_view = View.base_sub_views[(int)CampLeaderElectView.SubViewType.elect] as CampLeaderElectSubView;
        sub_view.UpdateTime();

        CampLeaderInfoSubView info_view = View.base_sub_views[(int)CampLeaderElectView.SubViewType.information] as CampLeaderInfoSubView;
        info_view.UpdateTimes();
    }

    void OnLeadersListReceived(System.Object obj)
    {
        CampLeaderInfoSubView sub_view = View.base_sub_views[(int)CampLeaderElectView.SubViewType.information] as CampLeaderInfoSubView;
        sub_view.UpdateInfos();
    }

    void OnAutoChangeAction(System.Object obj)
    {
        if(show_status == false)
        {
            return;
        }

        // The payload is a boxed int naming a SubViewType, so it is unboxed before the cast.
        CampLeaderElectView.SubViewType view_type = (CampLeaderElectView.SubViewType)(int)obj;
        View.AutoOpenSubView((int)view_type);
    }
}
