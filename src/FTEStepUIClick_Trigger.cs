/*
 * Waits for a named UI trigger to appear, then unmasks the screen and focuses the trigger every
 * frame until an NGUI OnClick arrives. In blocking mode, only a click on an object whose
 * FTETrigger name matches ends the wait, and blockCallback then receives true. In non-blocking
 * mode, any click ends the wait, and callback is told whether the named trigger was hit. If the
 * mask's interruptUIEvent flag is set while the trigger is still missing, the step clears the
 * flag, turns the mask back on and ends early.
 */
using UnityEngine;
using System.Collections;

public class FTEStepUIClick_Trigger : FTEStepBase
{
    private string triggerName;

    private bool recvClicked;
    private System.Action<bool> callback;
    private System.Action<bool> blockCallback;
    private bool isBlock = true;

    /// <summary>
    /// isBlock defaults to true, so a step built with only a name waits for that exact trigger.
    /// </summary>
    public FTEStepUIClick_Trigger(string triggerName,bool isBlock = true ,System.Action<bool> callback = null,System.Action<bool> blockcallback = null)
    {
        this.triggerName = triggerName;
        this.isBlock = isBlock;
        this.callback = callback;
        blockCallback = blockcallback;
    }

    /// <summary>
    /// ON_CLICK is the OnClick this step waits for.
    /// </summary>
    public FTEStepUIClick_Trigger(string triggerName, bool isBlock, FTEStepBase_Click.WAIT_TYPE waitType)
        : this(triggerName, isBlock)
    {
    }

    /// <summary>
    /// A BUTTON trigger is clicked like any other: blocking, until the named trigger is clicked.
    /// </summary>
    public FTEStepUIClick_Trigger(string triggerName, FTETrigger.TRIGGER_TYPE triggerType)
        : this(triggerName)
    {
    }

    public override void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.NGUIEvent)
        {
            GUIMgr.NGUIEvent uiEvent = param as GUIMgr.NGUIEvent;
            if (uiEvent.go != null && uiEvent.funcName == "OnClick")
            {
                
                    // In non-blocking mode the wait ends on any click. The flag is set before the
                    // callback runs.
                    if (!isBlock)
                    {
                    recvClicked = true;
                        if (callback != null)
                        {
                            FTETrigger trigger = uiEvent.go.GetComponent<FTETrigger>();
                            // Example: a click on an object with no FTETrigger passes false, while
                            // a click on the named trigger passes true.
                            callback(trigger != null && trigger.triggerName == triggerName);
                        }
                    }
                    else
                    {
                        FTETrigger trigger = uiEvent.go.GetComponent<FTETrigger>();
                        // The comparison is exact and case-sensitive, and blockCallback is only
                        // ever called with true.
                        if (trigger != null && trigger.triggerName == triggerName)
                        {
                            this.recvClicked = true;
                        if (blockCallback != null)
                        {
                            blockCallback(true);
                        }
                    }
                }
            }
        }
    }

    public override IEnumerator Exec()
    {
        // Input is blocked during the search, and the mask is only switched off once the trigger
        // is found.
        SingleInstanceComponent<FTEMask>.Get().BlockAll();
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
        SingleInstanceComponent<FTEMask>.Get().SetMask(false);
        while (!recvClicked)
        {
            // The focus is renewed every frame with the same isBlock value that decides how clicks
            // are judged.
            SingleInstanceComponent<FTEMask>.Get().FocusTrigger(trigger,isBlock);
            yield return null;
        }
        // After the click, the parameterless call runs and the mask is turned back on.
        SingleInstanceComponent<FTEMask>.Get().FocusTrigger();
        SingleInstanceComponent<FTEMask>.Get().SetMask(true);
    }
}
