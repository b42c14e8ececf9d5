/*
 * Plays a guided drag animation for the first-time tutorial: a general's head icon appears over
 * the source trigger and glides to the destination trigger while the mask's drag hand follows it.
 * Exec builds the icon, pulses the hand and starts the move tween. It then yields each frame until
 * OnEndAnim sets isAinimEnd back to true. The tween callbacks OnStartAnim, DoUpdate and OnEndAnim
 * share dropObj and dragHand with Exec. The start and end callbacks each run at most once because
 * they clear their delegate after calling it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class FTEPlayDropGeneralAnim : FTEStepBase
{
	private Action dropStart;
	private Action<GameObject,GameObject> dropEnd;
	private GameObject dropObj;
	private Transform dragHand;
	private string dropName = string.Empty;
	private string disName = string.Empty;
	/// <summary>
	/// Starts true and is set false just before the animations begin; the loop at the end of Exec
	/// waits for OnEndAnim to set it back.
	/// </summary>
	private bool  isAinimEnd = true;

	public int step_logId = -1;
	
	public FTEPlayDropGeneralAnim(string srcName,string disName, Action dropStart,Action<GameObject,GameObject> dropEnd)
	{
		this.dropName = srcName;
		this.disName = disName;
		this.dropStart = dropStart;
		this.dropEnd = dropEnd;
	}
	public override IEnumerator Exec ()
	{
		if(SingleInstanceComponent<FTEMask>.Get() == null)
		{
			yield break;
		}

		if(string.IsNullOrEmpty(dropName) || string.IsNullOrEmpty(disName))
			yield break;

		FTETrigger startTriger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(dropName);
		FTETrigger endTriger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(disName); 

		GameObject startObj = startTriger.gameObject;

		// The icon is built only when none exists yet. It goes to the centre of the source
		// trigger's screen rect, which the GUI camera turns into world space and the mask turns
		// into its local space, so the icon shares the hand's coordinate frame.
		if(dropObj == null)
		{
			Transform starTran = startObj.transform;
			dropObj = GameObject.Instantiate(App.ResMgr.LoadSync<GameObject>("GeneralHead")) as GameObject;
            GeneralHead head = dropObj.GetComponent<GeneralHead>();
            if (head != null)
            {
                GeneralItem item = startTriger.gameObject.GetComponent<GeneralItem>();
                if (item != null)
                {
                    head.SetData(item.GeneralName, true);
                }
            }
			Transform dropTran = dropObj.transform;
			dropTran.parent = SingleInstanceComponent<FTEMask>.Get().transform;
			dropTran.localScale = starTran.localScale;
			Vector2 centerPos = startTriger.GetScreenRect().center;
			Vector3 mWordPos = App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(centerPos);
			dropTran.localPosition = SingleInstanceComponent<FTEMask>.Get().transform.InverseTransformPoint(mWordPos);
			dropObj.SetActive(false);
		}
		dragHand = SingleInstanceComponent<FTEMask>.Get().texDragHand;
		dragHand.gameObject.SetActive(true);
		Vector2 disCenter = endTriger.GetScreenRect().center;
		Vector3 worlPos = App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(disCenter);
		Vector3 disLocalPos = SingleInstanceComponent<FTEMask>.Get().transform.InverseTransformPoint(worlPos);
		// The destination goes through the same conversion, from screen centre to world to
		// mask-local, because the tween moves localPosition under the mask.
		GoTweenConfig conf = new GoTweenConfig().localPosition(disLocalPos,false);
		conf.onBegin(OnStartAnim);
		conf.onComplete(OnEndAnim);

		isAinimEnd = false;
		
		//设置手的位置,手指朝上指
		dragHand.localPosition = dropObj.transform.localPosition + new Vector3(60f,-5f,0f);
		dragHand.localScale = Vector3.one;
        // The pulse scales to 1.4 over 0.12 s and waits 0.13 s, then returns to 1 over 0.16 s and
        // waits 0.18 s. Each wait is slightly longer than its tween, so the tween is done before
        // killAllTweensWithTarget runs.
        Go.to(dragHand, 0.12f, new GoTweenConfig().scale(1.4f, false));
		yield return new WaitForSeconds(0.13f);
		Go.killAllTweensWithTarget(dragHand);
		Go.to(dragHand,0.16f,new GoTweenConfig().scale(1f,false));
		yield return new WaitForSeconds(0.18f);
		Go.killAllTweensWithTarget(dragHand);
		
		dropObj.SetActive(true);
		// The update callback is attached only now, so the hand follows the icon only during the
		// 1.8 s move. DoUpdate keeps the hand 60 units to the right of the icon and sets its y
		// level with the icon, dropping the -5 start offset.
		conf.onUpdate(DoUpdate);
		Go.to(dropObj.transform,1.8f,conf);
        while (!isAinimEnd)
        {
            yield return null;
		}
	}

	private void OnStartAnim(object param)
	{
		if(dropStart != null)
		{
			dropStart();
			dropStart = null;
		}
		
	}

	private void OnEndAnim(object param)
	{
		isAinimEnd = true;
		// dropEnd receives the GameObjects of the source and destination triggers, looked up again
		// by name. Clearing the delegate afterwards means a second completion call does not run it
		// again.
		if(dropEnd != null)
		{
            FTETrigger startTriger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(dropName);
            FTETrigger endTriger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(disName);
            dropEnd(startTriger.gameObject, endTriger.gameObject);
            dropEnd = null;
		}
		if(dropObj != null)
		{
            // Tweens on both the icon and the shared drag hand are killed, and the hand is hidden,
            // before the icon is destroyed.
            Go.killAllTweensWithTarget(dropObj.transform);
            Go.killAllTweensWithTarget(SingleInstanceComponent<FTEMask>.Get().texDragHand);
		
            SingleInstanceComponent<FTEMask>.Get().texDragHand.gameObject.SetActive(false);
			GameObject.Destroy(dropObj);
		}
	}

	private void DoUpdate(object  param)
	{
		if(dragHand != null && dropObj != null)
		{
            Vector3 pos = dropObj.transform.localPosition;
            dragHand.localPosition = new Vector3(pos.x + 60, pos.y, 0);
		}
	}
}
