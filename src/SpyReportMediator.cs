/*
 * Forwards a spy report to its view along with spy level info looked up from the report's sentry
 * level, and initializes the view's list on each open.
 */
using UnityEngine;

public class SpyReportMediator : ShowHideMediator<SpyReportView>
{
	public SpyReportMediator()
	{

	}
	
	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		View.InitListView();
	}

	public void SetData(MailVo mailVO)
	{
		View.SetData(mailVO, App.ProxyMgr.MarchProxy.GetSpyLevelInfo((int)mailVO.ReportContent.spyContent.sentry_lvl));
	}
	
	public void SetCoordModel(GameObject coordModel)
	{
		View.SetCoordModel(coordModel);
	}
}
