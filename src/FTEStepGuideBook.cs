/*
 * Provides two tutorial steps that wait for a named UI trigger to appear and then for the player
 * to tap it. FTEGuideMainChromeClick places the hollow and a down arrow over the trigger and
 * judges FTEClick positions by their distance from it. FTEGuideDialogClick instead unmasks the
 * screen, focuses the trigger every frame, and judges NGUI OnClick events by the FTETrigger name
 * on the clicked object. In both steps, an interrupt handler changes the rule: any click ends the
 * wait, and a wrong click calls the handler. If the mask's interruptUIEvent flag is set while a
 * step is still searching for its trigger, the step clears the flag, turns the mask back on and
 * ends early.
 */
using UnityEngine;
using System.Collections;

public class FTEGuideMainChromeClick : FTEStepBase
{
    /// <summary>
    /// This stays (0,0) until Exec has found the trigger, so a click made before then is measured
    /// against the screen corner.
    /// </summary>
    private Vector2 slotScreenPos = Vector2.zero;
    private Vector3 arrOffset = Vector3.zero;
    private Vector3 arrowLocalOffset = Vector3.zero;
    private Vector3 holOffset = Vector3.zero;
    private int recvSlotClicked;
    private Vector3 screenPos;
    private System.Action Handler;
    private string define;

    /// <summary>
    /// arrawOffset and hollowOffset are used only when arrowLocalOffset is zero or the trigger has
    /// no parent. A non-zero arrowLocalOffset on a parented trigger replaces both of them.
    /// </summary>
    public FTEGuideMainChromeClick(string _define, System.Action InterruptHandler = null, Vector3 arrawOffset = default(Vector3), Vector3 hollowOffset = default(Vector3), Vector3 arrowLocalOffset = default(Vector3))
    {
        define = _define;
        Handler = InterruptHandler;
        arrOffset = arrawOffset;
        holOffset = hollowOffset;
        this.arrowLocalOffset = arrowLocalOffset;
    }

    public override void OnEvent(EventId eventId, object param)
    {
        base.OnEvent(eventId, param);

        if (eventId == EventId.FTEClick)
        {
            // For FTEClick, param must be a boxed Vector2, because the unboxing cast throws for
            // any other type.
            Vector2 pos = (Vector2) param;
            // Example: with the click centre at (200,580), a tap at (260,640) is about 84.9 pixels
            // away, so it counts as a hit.
            if ((pos - this.slotScreenPos).magnitude < 100.0f)
            {
                recvSlotClicked = 1;
            }
            else
            {
                recvSlotClicked = -1;
            }
        }
    }

    public override IEnumerator Exec()
    {
        //try to get trigger
        FTETrigger trigger = null;
        while (trigger == null)
        {
            trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(define);

            // The flag is checked after the lookup but before the loop test, so a set flag ends
            // the step even in the frame in which the trigger was found.
            if (SingleInstanceComponent<FTEMask>.Get() &&
                SingleInstanceComponent<FTEMask>.Get().interruptUIEvent)
            {
                // The flag is cleared so that the next step does not act on the same interruption.
                SingleInstanceComponent<FTEMask>.Get().interruptUIEvent = false;
                SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                yield break;
            }

            yield return null;
        }

        Vector3 arrowPosition;
        if (trigger.transform.parent != null && Vector3.zero != arrowLocalOffset)
        {
            // The offset is in the parent's local space, and TransformVector rotates and scales it
            // into world space before the point is projected. The hollow, the arrow and the click
            // centre all share this single point.
            arrowPosition = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position + trigger.transform.parent.TransformVector(arrowLocalOffset));

            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(arrowPosition, 0.2f);
            slotScreenPos = arrowPosition;
        }
        else
        {
            // holOffset is added after projection, so it is measured in screen pixels. Example: a
            // trigger at (200,600), holOffset (0,-20) and arrOffset (0,40) put the hollow and
            // click centre at (200,580) and the arrow at (200,620).
            screenPos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + holOffset;
            slotScreenPos = screenPos.xy();
            arrowPosition = slotScreenPos + arrOffset.xy();

            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(screenPos, 0.2f);
        }

        SingleInstanceComponent<FTEMask>.Get().SetArrowScreenPosition(arrowPosition,
            ShowFTEArrow.Direction.ToDown);
        if (Handler != null)
        {
            // With a handler, a miss ends the wait as well as a hit.
            while (recvSlotClicked == 0)
            {
                yield return null;
            }
        }
        else
        {
            while (recvSlotClicked <= 0)
            {
                yield return null;
            }
        }

        SingleInstanceComponent<FTEMask>.Get().HideArrow();
        SingleInstanceComponent<FTEMask>.Get().HideHollow();
        // The handler runs only after a miss, and only after the pointer has been hidden.
        if (Handler != null && recvSlotClicked < 0)
        {
            Handler();
        }
    }
}

public class FTEGuideDialogClick : FTEStepBase
{
    private string triggerName;
    private System.Action Handler;
    private Vector3 hollowOffset;
    /// <summary>
    /// This is set from OnEvent. Once true, it ends the focus loop in Exec.
    /// </summary>
    private bool recvClicked;

    public FTEGuideDialogClick(string triggerStr, System.Action interruptHandler = null, Vector3 holOffset = default(Vector3))
    {
        triggerName = triggerStr;
        Handler = interruptHandler;
        hollowOffset = holOffset;
    }

    public override IEnumerator Exec()
    {
        // Input is blocked for the whole trigger search. The mask is only switched off once the
        // trigger is found.
        SingleInstanceComponent<FTEMask>.Get().BlockAll();
        //try to get dialog trigger
        FTETrigger trigger = null;
        while (trigger == null)
        {
            trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(triggerName);

            if (SingleInstanceComponent<FTEMask>.Get() &&
                SingleInstanceComponent<FTEMask>.Get().interruptUIEvent)
            {
                SingleInstanceComponent<FTEMask>.Get().interruptUIEvent = false;
                SingleInstanceComponent<FTEMask>.Get().SetMask(true);
                yield break;
            }
            yield return null;
        }

        // hollowOffset is added after projection, so it is measured in screen pixels.
        Vector3 screenPos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + hollowOffset;
        SingleInstanceComponent<FTEMask>.Get().SetHollowPos(screenPos, 0.2f);
        SingleInstanceComponent<FTEMask>.Get().SetMask(false);

        while (!recvClicked)
        {
            // The focus is renewed every frame. Its second argument is true only when no interrupt
            // handler was given.
            SingleInstanceComponent<FTEMask>.Get().FocusTrigger(trigger, Handler == null);
            yield return null;
        }
        // The parameterless call comes after the click, before the mask is turned back on and the
        // hollow is hidden.
        SingleInstanceComponent<FTEMask>.Get().FocusTrigger();
        SingleInstanceComponent<FTEMask>.Get().SetMask(true);

        SingleInstanceComponent<FTEMask>.Get().HideHollow();

    }

    public override void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.NGUIEvent)
        {
            // param must be a GUIMgr.NGUIEvent. For any other type the as-cast gives null, and the
            // next line then throws.
            GUIMgr.NGUIEvent uiEvent = param as GUIMgr.NGUIEvent;
            if (uiEvent.go != null && uiEvent.funcName == "OnClick")
            {
                FTETrigger trigger = uiEvent.go.GetComponent<FTETrigger>();
                // With a handler, any OnClick ends the wait. A click on an untagged or differently
                // named object calls the handler straight from OnEvent, before Exec resumes.
                if (Handler != null)
                {
                    this.recvClicked = true;

                    if (trigger == null || trigger.triggerName != triggerName)
                    {
                        Handler();
                    }
                }
                else
                {
                    // Without a handler, only an exact, case-sensitive name match ends the wait.
                    // Any other click is ignored.
                    if (trigger != null && trigger.triggerName == triggerName)
                    {
                        this.recvClicked = true;
                    }
                }
            }
        }
    }
}
