/*
 * Base mediator for city buildings. Opening stores the parameter, a boxed uint, as the slot id
 * that subclasses read.
 */
using UnityEngine;

public class CityBuildingMediator : Mediator<CityBuilding>
{
    public uint slotId;

    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        slotId = (uint)param;
    }



}
