/*
 * Keeps a resource building's view in step with its collectable amount and capacity. Opening
 * starts a refresh that repeats every 60 seconds. A collect event plays the collect animation in
 * whichever city views exist, if the amount dropped, and then refreshes.
 */
using UnityEngine;
using proto_structs;

public class ResBuildingMediator : CityBuildingMediator
{
    int mCurCollectableRes = 0;
    int timerID = -1;
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.OnCollectResource, delegate(object param)
        {
            // ShowCollectEffect must run before OnUpdateCollectable, because it compares against
            // the amount cached by the previous refresh.
            ShowCollectEffect((CityProxy.ResType)(int)param);
            OnUpdateCollectable();
        });
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        // OnOpen must not run twice without OnRemove in between, or the running timer's id would
        // be overwritten.
        Utils.Assert(timerID < 0, string.Empty);
        timerID = TimerManager.Instance().RepeatCallFunc
            (delegate
            {
                OnUpdateCollectable();
            }, 60, 0.0f);
    }

    void OnUpdateCollectable()
    {
        if (App.ProxyMgr.CityProxy.GetBuilding(slotId) == null)
        {
            Debug.LogError("ResBuildingMediator   " + slotId.ToString() + "  not find building");
            return;
        }
        mCurCollectableRes = App.ProxyMgr.CityProxy.GetResCollectable(slotId);
        int capacity = App.ProxyMgr.CityProxy.GetCollectCapacity(slotId);
        // The third view value is a tenth of the capacity; for example, a capacity of 5000 gives
        // 500.
        int maxRes = capacity / 10;
        View.SetResData(mCurCollectableRes, capacity, maxRes);

    }
    void ShowCollectEffect(CityProxy.ResType resType)
    {

        int curResCollectable = App.ProxyMgr.CityProxy.GetResCollectable(slotId);
        // The animation plays only when the fresh amount is below the cached one, meaning
        // something was collected.
        if (mCurCollectableRes > curResCollectable)
        {
            if (CityView.Current != null)
            {
                CityView.Current.buildingManager.PlayCollectAnimation(resType, slotId);
            }
            if (OuterCityView.Current != null)
            {
                OuterCityView.Current.buildingManager.PlayCollectAnimation(resType, slotId);
            }
        }
    }

    public override void OnRemove()
    {
        base.OnRemove();
        TimerManager.Instance().DestroyTimer(timerID);
        timerID = -1;
    }
}
