/*
 * Constructs a gather report from a report's gather content section.
 */
using proto_structs;
using GDSKit;

public class GatherReport
{
	public GatherReport(ReportContent content)
	{
		GatherReportContent gatherContent = content.gatherReportContent;
   }

}
