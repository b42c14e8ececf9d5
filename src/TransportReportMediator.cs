/*
 * Passes a transport report and the coordinate prefab to TransportReportView, and calls the view's
 * Init after the base OnOpen on every open.
 */
using UnityEngine;

public class TransportReportMediator : ShowHideMediator<TransportReportView>
{
	public TransportReportMediator()
	{

	}

	public override void OnRegister()
	{
		base.OnRegister();
	}

	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		View.Init();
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
