/*
 * Forwards the mail and the coordinate prefab to the treasure report view, and lets the view clean
 * up before the base OnRemove runs.
 */
using UnityEngine;

public class TreasureReportMediator : ShowHideMediator<TreasureReportView>
{
	public TreasureReportMediator()
	{
	}
	
	public void SetData(MailVo mailVO)
	{
		View.SetData(mailVO);
	}
	
	public void SetCoordModel(GameObject coordModel)
	{
		View.SetCoordModel(coordModel);
	}

	public override void OnRemove()
	{
		View.OnRemove();
		base.OnRemove();
	}
}
