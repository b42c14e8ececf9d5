using proto_structs;

/// <summary>
/// The report of a treasure march: the treasure's place, how often it was robbed, and what the
/// march brought back.
/// </summary>
public class TreasureReportView : ReportViewBase
{
    public UILabel lblHijackTimes;

    public override void SetData(MailVo vo)
    {
        base.SetData(vo);
        TreasureReportContent treasure = vo.ReportContent.treasureContent;
        SetCoord(treasure.X, treasure.Y);
        lblHijackTimes.text = treasure.hijackTimes.ToString();
        SetGain(treasure.hijackInfo);
    }
}
