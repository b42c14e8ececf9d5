/*
 * Passes a spied-on report's mail and coordinate prefab straight to its view; OnOpen adds nothing
 * beyond the base behavior.
 */
using UnityEngine;

public class SpiedReportMediator : ShowHideMediator<SpiedReportView>
{
	public SpiedReportMediator()
	{
	}

	public override void OnOpen(object param)
	{
		base.OnOpen(param);
	}

	public void SetData(MailVo mailVO)
	{
		View.SetData(mailVO);
	}
	
	public void SetCoordModel(GameObject coordModel)
	{
		View.SetCoordModel(coordModel);
	}
}
