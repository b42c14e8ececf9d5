/*
 * Connects MapMenu to app events while it is open. Scene switches reapply the button layout, scene
 * loads reopen the switch guard, and heartbeats refresh badges and map colors. LOD events swap the
 * top-map and base-map buttons, and the click handlers on those two buttons move MapView between
 * LOD levels. Clicks are ignored while MapView is in any transition state, so a second switch
 * cannot start midway. The coordinate stored in View.currentCoord when leaving the base map is
 * where the base-map button later returns.
 */
using UnityEngine;

using EventKit;

public class MapMenuMediator : Mediator<MapMenu>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        AddListener(EventId.SceneLoaded, OnSceneLoaded);
        AddListener(EventId.SceneSwitched, OnSceneSwitched);
        AddListener(EventId.SceneSwitchToLOD1, (p) =>
        {
            // Saves the map position on entering the top map so the base-map button can return to
            // it.
            View.currentCoord = MapView.Current.At;
            View.btnTopMap.gameObject.SetActive(false);
            View.btnBaseMap.gameObject.SetActive(true);
        });

        AddListener(EventId.SceneSwitchToLOD0, (p) =>
        {
            View.btnTopMap.gameObject.SetActive(true);
            View.btnBaseMap.gameObject.SetActive(false);
        });
		
        AddListener(EventId.HeartBeat, OnHeartBeat);

        AddListener(EventId.FTEInited, par =>
        {
            FTEMask.AddTrigger("mainChromeSwitchCityScene", View.btnSwitchSceneCity.gameObject);
            FTEMask.AddTrigger("mainChromeBtnGeneral", View.btnGeneral.gameObject);
            FTEMask.AddTrigger("mainChromeMapScene", View.btnSwitchSceneMap.gameObject);
            FTEMask.AddTrigger("mainChromTopMapButton", View.btnTopMap.gameObject);
        });

        UIEventListener.Get(View.btnTopMap.gameObject).onClick = (go) =>
        {
            if (MapView.Current != null)
            {
                if (MapView.Current.State == MapView.LodState.Lod0to1 ||
                    MapView.Current.State == MapView.LodState.Lod1to0 ||
                    MapView.Current.State == MapView.LodState.GoingToLod0 ||
                    MapView.Current.State == MapView.LodState.GoingToLod1)
                {
                    return;
                }

                View.currentCoord = MapView.Current.At;

                // When the full-map menu exists, it is told the new target through
                // OnChangeFullMapTarget before the LOD switch starts.
                if (App.GUIMgr != null && App.GUIMgr.MainChrome != null && App.GUIMgr.MainChrome.fullMapMenu != null)
                {
                    App.EventMgr.Post(EventId.OnChangeFullMapTarget, App.GUIMgr.MainChrome.mapMenu.currentCoord);
                }

                MapView.Current.SwithToLod1();
            }
        };

        UIEventListener.Get(View.btnBaseMap.gameObject).onClick =
            (go) =>
            {
                if (MapView.Current != null)
                {
                    if (MapView.Current.State == MapView.LodState.Lod1to0 ||
                        MapView.Current.State == MapView.LodState.Lod0to1 ||
                        MapView.Current.State == MapView.LodState.GoingToLod0 ||
                        MapView.Current.State == MapView.LodState.GoingToLod1)
                    {
                        return;
                    }

                    // Returns to the coordinate saved when the top map was entered.
                    MapView.Current.SwithToLod0ByCoord(View.currentCoord);
                }
            };
    }

    void OnSceneSwitched(object param)
    {
        var arg = param as Tupple<SceneId, object>;
        // The event argument carries the same scene id and enter-argument pair that InitMenu
        // builds.
        View.SetState(arg);
        App.UIAnimMgr.ResetFlags();
    }

    void OnSceneLoaded(object param)
    {
        // Reopens the switch guard cleared by the menu's click handlers once the new scene is
        // ready.
        View.EnableSwitchSceneButton();
    }

    void OnHeartBeat(object param)
    {
        View.UpdateNotifyFlag();
        View.UpdateEnterAllianceTip();
        View.UpdateMapButtonState();
    }
}
