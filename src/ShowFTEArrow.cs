/*
 * Shows only the arrow, with no hollow, at a named trigger, pointing in a chosen direction. The
 * step polls every frame until the trigger exists. When block is true it then waits for an
 * FTEClick anywhere on screen; with block false it ends as soon as the arrow is placed. The
 * Direction enum is also what the other steps pass when they place the arrow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class ShowFTEArrow : FTEStepBase
{
    public enum Direction
    {
        ToUp,
        ToDown,
        ToLeft,
        ToRight
    }

    private string trigger_name;
    private Vector2 slot_screen_pos;
    private bool recv_clicked;
    private Vector3 arr_offset;
    private Direction direction;
    private bool block;

    public ShowFTEArrow(string define,[Optional]Vector3 offset,
        [Optional, DefaultParameterValue(Direction.ToDown)]Direction direction,bool block = true)
    {
        this.trigger_name = define;
        arr_offset = offset;
        this.direction = direction;
        this.block = block;
    }

    public override IEnumerator Exec()
    {
        // If the first lookup succeeds, the step places the arrow in the same frame without
        // yielding. No interrupt flag is checked while waiting.
        var trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(trigger_name);
        while (trigger == null)
        {
            trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(trigger_name);
            yield return null;
        }

        Vector3 screenPos;
        // With a parent, the offset is in the parent's local space and is turned into world space
        // before projection. Without one, it is added afterwards in screen pixels.
        if (trigger.transform.parent != null)
        {
            screenPos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position
                + trigger.transform.parent.TransformVector(arr_offset));
        }
        else
        {
            screenPos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + arr_offset;
        }

        slot_screen_pos = screenPos.xy();
        SingleInstanceComponent<FTEMask>.Get().SetArrowScreenPosition(slot_screen_pos, direction);
        // The click's position is not checked, so any FTEClick ends the wait.
        while (block && !recv_clicked)
        {
            yield return null;
        }

    }

    public override void OnEvent(EventId eventId, object param)
    {
        base.OnEvent(eventId, param);

        if (eventId == EventId.FTEClick)
        {
            recv_clicked = true;
        }
    }

}
