/// <summary>
/// The report of a gathering march.
/// </summary>
public class ResourceReportView : ReportViewBase
{
}
