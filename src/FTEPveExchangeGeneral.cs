/*
 * Animates a general swap during a PVE tutorial step: a head icon for the general on the source
 * trigger's SquadUnit flies to the destination trigger while the mask's drag hand moves alongside
 * it. Exec places the hidden icon, pulses the hand, then starts two one-second tweens, one for the
 * icon and one for the hand. It yields until OnAnimEnd, the icon tween's completion callback, sets
 * isAinimEnd. OnAnimEnd runs the end callback, kills both tweens, hides the hand and destroys the
 * icon.
 */
using UnityEngine;
using System.Collections;
using System;

public class FTEPveExchangeGeneral : FTEStepBase
{
	private GameObject dropObj;
	private Action endCallBack;
	private string srcName = string.Empty;
	private string disName = string.Empty;
	private bool isAinimEnd = true;
	
	public FTEPveExchangeGeneral(string srcTriggerNmae,string disTriggNme,Action animEnd)
	{
		this.srcName = srcTriggerNmae;
		this.disName = disTriggNme;
		this.endCallBack = animEnd;
	}
	public override IEnumerator Exec()
	{
		if(SingleInstanceComponent<FTEMask>.Get() == null)
			yield break;

		if(string.IsNullOrEmpty(srcName) || string.IsNullOrEmpty(disName))
			yield break;

		FTETrigger srcTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(srcName);
		FTETrigger disTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(disName);


		// The icon is created only if none exists. It gets scale one and is placed at the centre
		// of the source trigger's screen rect, mapped into the mask's local space.
		if(dropObj == null)
		{
			dropObj = GameObject.Instantiate(App.ResMgr.LoadSync<GameObject>("GeneralHead")) as GameObject;
            GeneralHead head = dropObj.GetComponent<GeneralHead>();
            if (head != null)
            {
                SquadUnit unit = srcTrigger.gameObject.GetComponent<SquadUnit>();
                if (unit != null)
                {
                    head.SetData(unit.generalName, true);
                }
            }
			Transform dropTran = dropObj.transform;
			dropTran.parent = SingleInstanceComponent<FTEMask>.Get().transform;
			dropTran.localScale = Vector3.one;
			Vector2 centerPos = srcTrigger.GetScreenRect().center;
			Vector3 worldPos = App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(centerPos);
			dropTran.localPosition = SingleInstanceComponent<FTEMask>.Get().transform.InverseTransformPoint(worldPos);
			dropObj.SetActive(false);

		}

		Vector2 disCenter = disTrigger.GetScreenRect().center; 
		Vector3 worlPos = App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(disCenter);
		Vector3 disLocalPos = SingleInstanceComponent<FTEMask>.Get().transform.InverseTransformPoint(worlPos);
		GoTweenConfig conf = new GoTweenConfig().localPosition(disLocalPos,false);
		conf.onComplete(OnAnimEnd);

		isAinimEnd = false;
		Transform dragHand = SingleInstanceComponent<FTEMask>.Get().texDragHand;
		dragHand.gameObject.SetActive(true);
		//设置手的位置,手指朝上指
		dragHand.localPosition = dropObj.transform.localPosition + new Vector3(35f,30f,0f);
		dragHand.localScale = Vector3.one;
        Go.to(dragHand, 0.12f, new GoTweenConfig().scale(1.4f, false));
		yield return new WaitForSeconds(0.13f);
		Go.killAllTweensWithTarget(dragHand);
		Go.to(dragHand,0.16f,new GoTweenConfig().scale(1f,false));
		yield return new WaitForSeconds(0.18f);
		Go.killAllTweensWithTarget(dragHand);
		
		dropObj.SetActive(true);
		// Here the hand has its own tween to the destination plus the same (35, 30) offset, rather
		// than following the icon each frame, so hand and icon arrive together after 1 s.
		Go.to(dragHand,1,new GoTweenConfig().localPosition(disLocalPos + new Vector3(35,30,0), false));

		Go.to(dropObj.transform,1f,conf);
		while(!isAinimEnd)
		{
			yield return null;
		}
	}

	private void OnAnimEnd(object param)
	{
		if(endCallBack != null)
			endCallBack();
		isAinimEnd = true;
		if(dropObj != null)
		{
            // Only the completion of the icon tween drives the end; the hand tween is killed here
            // whether or not it has finished.
            Go.killAllTweensWithTarget(dropObj.transform);
            Go.killAllTweensWithTarget(SingleInstanceComponent<FTEMask>.Get().texDragHand);

            SingleInstanceComponent<FTEMask>.Get().texDragHand.gameObject.SetActive(false);
			GameObject.Destroy(dropObj);
		}
	}
}
