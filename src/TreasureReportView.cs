/// <summary>
/// The report of a treasure march.
/// </summary>
public class TreasureReportView : ReportViewBase
{
}
