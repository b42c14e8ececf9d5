/// <summary>
/// The report of troops sent to an ally.
/// </summary>
public class TransportArmyReportView : ReportViewBase
{
}
