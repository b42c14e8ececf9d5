/*
 * Animates the online gift car at a city building and reports the end of its enter and exit
 * animations to the caller. Init must run first: it stores the two callbacks, caches the
 * animator's object, reads the enter clip's length and hides the car. The Show methods then make
 * the car visible and start one of three animator states. SetClaimState loads a claim effect the
 * first time it is needed and toggles it. CityBuildingOnlineGiftAnimatorEvent forwards its calls
 * to OnFinishEnter and OnFinishOuter from an object below this one.
 */
using System;
using UnityEngine;

public class CityBuildingOnlineGift : MonoBehaviour
{
    public Animator animator;
    [HideInInspector]
    public float PlayEnterTime;
    protected Action mHdlOnEntered;
    protected Action mHdlOnOuted;
    protected GameObject claimObj;
    protected GameObject animatorObj;

    public void Init(Action hdlOnEntered, Action hdlOnOuted)
    {
        this.mHdlOnEntered = hdlOnEntered;
        this.mHdlOnOuted = hdlOnOuted;
        this.animatorObj = this.animator.gameObject;
        AnimationClip[] animationClips = this.animator.runtimeAnimatorController.animationClips;
        for (int i = 0; i < animationClips.Length; i++)
        {
            if (animationClips[i].name == "am_online_gift")
            {
                // If no clip has this name, PlayEnterTime keeps its previous value (0 before any
                // Init), and ShowCarEnter divides by it.
                this.PlayEnterTime = animationClips[i].length;
                break;
            }
        }
        this.SetCarState(false);
    }

    public void OnFinishEnter()
    {
        if (this.mHdlOnEntered != null)
        {
            this.mHdlOnEntered();
        }
    }

    public void OnFinishOuter()
    {
        if (this.mHdlOnOuted != null)
        {
            this.mHdlOnOuted();
        }
    }

    public void SetAllState(bool state)
    {
        if (null != this.claimObj)
        {
            this.claimObj.SetActive(false);
        }
        this.animatorObj.SetActive(false);
    }

    public void SetCarState(bool isShow)
    {
        this.animatorObj.SetActive(isShow);
    }

    public void SetClaimState(bool canClaim)
    {
        if ((null == this.claimObj) && canClaim)
        {
            // When the load calls back, the new effect is parented under this object with its
            // transform reset. claimObj stays null until then, so only later calls toggle it.
            App.ResMgr.LoadAsync<GameObject>(this, "onlineGiftClaimEffect", prefab => {
                this.claimObj = UnityEngine.Object.Instantiate<GameObject>(prefab);
                Utils.AddChildAndReset(base.gameObject, this.claimObj, true, true);
            }, null);
        }
        if (this.claimObj != null)
        {
            Utils.SetActive(this.claimObj, canClaim);
        }
    }

    public void ShowCarEnter(float leftTime)
    {
        this.SetCarState(true);
        // The third argument is a normalized start time, leftTime divided by the clip length; for
        // example, 1.5 s of a 3 s clip starts the animation halfway through.
        this.animator.Play("am_online_gift", -1, leftTime / this.PlayEnterTime);
    }

    public void ShowCarOut()
    {
        this.SetCarState(true);
        this.animator.Play("am_online_gift_back");
    }

    public void ShowCarStatic()
    {
        this.SetCarState(true);
        this.animator.Play("am_online_gift_static");
    }
}
