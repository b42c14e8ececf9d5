/*
 * Scripted tutorial steps for the city scene. One switches to the city and finishes when
 * SceneLoaded arrives. The other two post an event to the city view, either to tween the camera to
 * a position or to focus a building slot, and then wait a fixed time before the step sequence goes
 * on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 上调一个副本场景
/// </summary>
public class FTEStepLoadCity : FTEStepBase
{
    System.Action beforeUncover;
    System.Action afterUncovered;
    bool needCloud = true;
    public FTEStepLoadCity(bool needCloud = true, System.Action beforeUncover = null, System.Action afterUncovered = null)
    {
        this.needCloud = needCloud;
        this.beforeUncover = beforeUncover;
        this.afterUncovered = afterUncovered;
    }

    public override IEnumerator Exec()
    {
        AppEnv.SuppressHUD = true;

        // The wait is registered before the switch starts, so it already covers the SceneLoaded
        // the switch produces. beforeUncover and afterUncovered are only used on the needCloud
        // path.
        SetWaitEventId(EventId.SceneLoaded);
        if (needCloud)
        {
            GameUtils.SwitchToCityScene(beforeUncover, afterUncovered);
        }
        else
        {
            App.SceneMgr.SwitchToScene(SceneId.scn_city);
        }
        
        yield return WaitEventId();
    }
    
}
public class FTEStepCityCameraMove : FTEStepBase
{
    Vector3 newPos = Vector3.zero;
    float duration = 0.2f;
    public FTEStepCityCameraMove(Vector3 newPos ,float duration = 0.2f)
    {
        this.newPos = newPos;
        this.duration = duration;
    }

    public override IEnumerator Exec()
    {
        Tupple<Vector3, float> param = new Tupple<Vector3, float>();

        param.Item1 = newPos;
        param.Item2 = duration;

        // Item1 carries the target position and Item2 the tween duration. The step then waits that
        // same duration, 0.2 s by default, before the next step runs.
        App.EventMgr.Post(EventId.CityViewInteractiveTweenCameraTo, param);
        yield return Task.Wait(duration);
    }
}
public class FTEStepCitySlotFocus : FTEStepBase
{
    int slotId;
    public FTEStepCitySlotFocus(int slotId)
    {
        this.slotId = slotId;
    }

    public override IEnumerator Exec()
    {
        // The slot id is sent as uint, and the 0.2 s wait after it is fixed whatever the focus
        // takes.
        App.EventMgr.Post(EventId.CityViewInteractiveFocusToSlot, (uint)slotId);
        yield return Task.Wait(0.2f);
    }
}
