/// <summary>
/// The report of the player's spy; the details show only when the target's sentry level lets them.
/// </summary>
public class SpyReportView : ReportViewBase
{
    public void SetData(MailVo vo, MarchProxy.SpyLevelInfo spyLevelInfo)
    {
        SetData(vo);
        lblContent.gameObject.SetActive(spyLevelInfo.showDetail);
    }
}
