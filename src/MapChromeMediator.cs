/*
 * Mediator for the map chrome. Registration only runs the base behaviour.
 */
using UnityEngine;
using proto_structs;

public class MapChromeMediator : Mediator<MapChromeT>
{

    public override void OnRegister() {
        base.OnRegister();
    }
}
