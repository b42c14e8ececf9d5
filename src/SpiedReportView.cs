using proto_structs;

/// <summary>
/// The report of a spy sent to the player's city: who sent it and from where it was seen.
/// </summary>
public class SpiedReportView : ReportViewBase
{
    public UILabel lblSpy;

    public override void SetData(MailVo vo)
    {
        base.SetData(vo);
        SpyedReportContent spied = vo.ReportContent.spyedContent;
        lblSpy.text = AllianceProxy.GetAllianceShowNameText(spied.spy_player_info.allianceName, spied.spy_player_info.allianceTag) + spied.spy_player_info.playerName;
        SetCoord(spied.X, spied.Y);
    }
}
