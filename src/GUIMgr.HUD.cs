/*
 * Loads the HUD prefab asynchronously, parents it under hudContainer, matches its sorting order
 * and attaches its mediator. The coroutine ends only after that callback has run.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The rest of GUIMgr: the layer of building HUDs.
/// </summary>
public partial class GUIMgr
{
    GameObject _hud;

    public IEnumerator InitHUD()
    {
        bool loaded = false;
        App.ResMgr.LoadAsync<GameObject>(this, "HUDView", (GameObject prefab) =>
        {
            _hud = AddChild(hudContainer, prefab);
            Utils.MatchSortingOrder(GUIDepthDef.HUDOrder, _hud);
            App.Game.AttachMediator<HUDMediator>(_hud);
            loaded = true;
        });
        // If the load callback never fires, this loop never ends.
        while (!loaded)
        {
            yield return null;
        }
    }
}
