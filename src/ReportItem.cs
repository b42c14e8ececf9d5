/// <summary>
/// A row of the report box: a mail row showing a report.
/// </summary>
public class ReportItem : MailItem
{
}
