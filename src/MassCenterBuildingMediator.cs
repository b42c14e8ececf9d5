/*
 * Caches the building's "effect_root" child on registration and subscribes to mass march count
 * updates. The handler runs once on open and on each MassMarchCountUpdate event.
 */
using UnityEngine;
using proto_structs;

public class MassCenterBuildingMediator : CityBuildingMediator
{
    GameObject mMassEffectObj;

    public override void OnRegister()
    {
        base.OnRegister();
        mMassEffectObj = Utils.FindChild(View.gameObject, "effect_root");
        AddListener(EventId.MassMarchCountUpdate, OnMassCountUpdate);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        OnMassCountUpdate(null);
    }

    void OnMassCountUpdate(object obj)
    {
        MarchProxy marchProxy = App.ProxyMgr.MarchProxy;
    }



}
