/// <summary>
/// The alliance's contribution tab: asks for the player's contribution points when shown and shows
/// them.
/// </summary>
public class AllianceContributionMediator : ShowHideMediator<AllianceContributionView>
{
    public override void OnShow()
    {
        base.OnShow();
        View.lblDesc.text = DI18n.T("alliance.contribute.desc");
        ScreenRequests.SendEmpty(common.RequestId.H_GET_ALLIANCE_PLAYER_DONATE_POINTS, () => View.lblPoints.text = App.ProxyMgr.AllianceProxy.donatePoints.ToString());
    }
}
