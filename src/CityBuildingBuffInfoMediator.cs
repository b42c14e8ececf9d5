/*
 * Opens the city-buff dialog; the open parameter must be the tuple of buff key, icon name and city
 * list that the view's Init reads.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class CityBuildingBuffInfoMediator : Mediator<CityBuildingBuffInfoDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param) {
        base.OnOpen (param);
        Tupple<string, string, List<CityWar>> info = param as Tupple<string, string, List<CityWar>>;
        View.Init(info);
    }
}
