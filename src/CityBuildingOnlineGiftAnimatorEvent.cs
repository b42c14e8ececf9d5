/*
 * Relays the two finish notifications from an object inside the gift prefab to the nearest
 * CityBuildingOnlineGift on it or above it in the hierarchy. If there is none, it does nothing.
 */
using UnityEngine;

public class CityBuildingOnlineGiftAnimatorEvent : MonoBehaviour
{
    public void OnFinishEnter()
    {
        CityBuildingOnlineGift componentInParent = base.gameObject.GetComponentInParent<CityBuildingOnlineGift>();
        if (null != componentInParent)
        {
            componentInParent.OnFinishEnter();
        }
    }

    public void OnFinishOuter()
    {
        CityBuildingOnlineGift componentInParent = base.gameObject.GetComponentInParent<CityBuildingOnlineGift>();
        if (null != componentInParent)
        {
            componentInParent.OnFinishOuter();
        }
    }
}
