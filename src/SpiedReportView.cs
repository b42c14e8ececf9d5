/// <summary>
/// The report of a spy sent to the player's city.
/// </summary>
public class SpiedReportView : ReportViewBase
{
}
