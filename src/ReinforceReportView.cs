/// <summary>
/// The report of a reinforcement.
/// </summary>
public class ReinforceReportView : ReportViewBase
{
}
