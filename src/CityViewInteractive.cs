/*
 * Turns taps on the city view into scene actions and moves the city camera. LateUpdate feeds a
 * click gesture only while scene gestures are enabled both globally and locally. Each click is
 * logged as a statistics sample and raycast into the scene. The hits go first to the building
 * manager, then to a parade trigger, and otherwise become an empty scene click. FocusToSlot
 * computes a camera position that puts a slot's anchor at the map highlight screen point and
 * tweens there through SceneCameraMgr.
 */
using InputKit;
using UnityEngine;

using System;

public class CityViewInteractive
{
    private InputWrapper _input;
    private ClickGesture _clickGesture;

    private Camera CityCamera;
    private BuildingManager buildingManager;

    public CityViewInteractive(Camera camera, BuildingManager buildingmanager)
    {
        CityCamera = camera;
        buildingManager = buildingmanager;

        InitInteractive();
    }

    /// <summary>
    /// Only a setter exists; when false, LateUpdate skips the gesture update entirely.
    /// </summary>
    private bool _gestureEnabled = true;
    public bool GestureEnabled
    {
        set
        {
            _gestureEnabled = value;
        }
    }

    private void InitInteractive()
    {
        _input = new InputWrapper();

        _clickGesture = new ClickGesture(_input);
        _clickGesture.ClickHandler = OnClick;
    }

    public void LateUpdate()
    {
        if (AppEnv.SceneGestureEnabled && _gestureEnabled)
        {
            _input.Begin();

            _clickGesture.Update();

            _input.End();
        }
    }

    private void OnClick(Vector2 screenPos)
    {
        String[] strRequest = new[] { (int)screenPos.x + "," + (int)screenPos.y + ",city" };
        App.StatisticsMgr.AddOperationSample(strRequest);


        Ray ray = CityCamera.ScreenPointToRay(screenPos);

        RaycastHit[] hits = Physics.RaycastAll(ray);
        // Starts as unhandled, so clicks still reach the fallbacks below when there is no building
        // manager.
        bool stateUnhandled = true;
        if (buildingManager != null)
        {
            // OnSceneClick returns true when it did not take the click; only then does processing
            // go on.
            stateUnhandled = buildingManager.OnSceneClick(hits);
        }

        if(!stateUnhandled)
        {
            return;
        }
        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.gameObject.name == "ParadeUITrigger")
            {
                //触发了庆功场景
                if (App.EventMgr != null)
                {
                    App.EventMgr.Post(EventId.TriggerParadeUI, null);
                    return;
                }
            }
        }

        App.EventMgr.Post(EventId.SceneClick, SceneClickType.None);

    }

    private Vector3 LookAt(CityBuildingSlot buildingSlot)
    {
        // Falls back to the slot's own local position when the building is missing or has no
        // "anchor" child; otherwise the anchor's world position is used.
        Vector3 position = buildingSlot.transform.localPosition;

        Transform anchor = null;
        if (buildingSlot.building != null)
        {
            anchor = buildingSlot.building.transform.Find("anchor");
        }
        if (anchor != null)
        {
            position = anchor.position;
        }

        SceneCameraMgr scm = SceneCameraMgr.Current;

        // Passing the current height makes LookAt's height ratio 1, so the result only shifts the
        // camera sideways.
        float high = scm.camera.transform.localPosition.y;
        Vector3 newpos = scm.LookAt(position, MapView.MapInfoHighlightPos, high);

        return newpos;
    }

    public void TweenCameraTo(Vector3 newpos, float duration = 0.2f)
    {
        SceneCameraMgr scm = SceneCameraMgr.Current;

        Vector3 prePos = scm.camera.transform.localPosition;
        GoTweenConfig cfg = new GoTweenConfig();
        // The tween drives a factor from 0 to 1 that lerps between the start and target positions.
        // Each step goes through MoveCameraTo, so bounds clamping applies; CityCamera.transform is
        // only the tween target.
        cfg.addTweenProperty(new FloatCallbackTweenProterty(0.0f, 1.0f, (float obj) =>
        {
            scm.MoveCameraTo(Vector3.Lerp(prePos, newpos, obj));

        }));

        // Completion posts SceneDragEnd, the same event that a finished drag inertia posts.
        cfg.onComplete((AbstractGoTween obj) =>
        {
            App.EventMgr.Post(EventId.SceneDragEnd, null);
        });

        Go.to(CityCamera.transform, duration, cfg);
    }

    public void FocusToSlot(uint slotId)
    {
        CityBuildingSlot buildingSlot = buildingManager.GetSlot((int)slotId);

        var pos = LookAt(buildingSlot);

        TweenCameraTo(pos);
    }

    public void ClickTheSlot(int slotId)
    {
        if (buildingManager != null)
        {
            buildingManager.ClickTheSlot(slotId);
        }
    }
}
