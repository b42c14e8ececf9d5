/// <summary>
/// The alliance's contribution tab: asks for the donation list and the player's points when shown.
/// </summary>
public class AllianceContributionMediator : ShowHideMediator<AllianceContributionView>
{
    public override void OnShow()
    {
        base.OnShow();
        View.lblDesc.text = DI18n.T("alliance.contribute.desc");
        ScreenRequests.SendEmpty(common.RequestId.H_GET_ALLIANCE_DONATE_LIST);
        ScreenRequests.SendEmpty(common.RequestId.H_GET_ALLIANCE_PLAYER_DONATE_POINTS);
    }
}
