using proto_structs;

/// <summary>
/// Opened with the member (RpPlayerInfo): shows the member and the city's place; OK asks
/// AllianceProxy for the transport to that member and closes once the server agrees.
/// </summary>
public class AllianceTransportMediator : Mediator<AllianceTransportDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        RpPlayerInfo member = param as RpPlayerInfo;
        View.SetTexts(DI18n.T("dialog.alliance.transport.title"), DI18n.T("dialog.alliance.transport.desc"), DI18n.T("button.transport"));
        View.lblMember.text = member.playerName;
        View.lblCoord.text = "X:" + member.cityX + " Y:" + member.cityY;
        View.hdlOk = () => App.ProxyMgr.AllianceProxy.AllianceMemberManagement(MemberManagementType.MEMBER_MANAGEMENT_TRANSPORT, member.playerId, member.allianceTitle, () => View.CloseSelf());
    }
}
