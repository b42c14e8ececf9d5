using proto_structs;

/// <summary>
/// The report of a gathering march: the tile it gathered on (its resource, level and place) and
/// what it brought back.
/// </summary>
public class ResourceReportView : ReportViewBase
{
    public UILabel lblResource;
    public UILabel lblResourceLevel;

    public override void SetData(MailVo vo)
    {
        base.SetData(vo);
        GatherReportContent gather = vo.ReportContent.gatherReportContent;
        lblResource.text = DI18n.T("common." + gather.resourceType.ToString().Substring("RES_".Length).ToLower());
        lblResourceLevel.text = gather.resourceLevel.ToString();
        SetCoord(gather.X, gather.Y);
        SetGain(gather.hijackInfo);
    }
}
