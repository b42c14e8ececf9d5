/*
 * Waits until both named triggers exist, then starts the mask's drag animation from the source
 * trigger to the destination trigger. The step finishes as soon as the animation is started and
 * takes no clicks.
 */
using UnityEngine;
using System.Collections;

public class FTEStepPlayDragAnim : FTEStepBase
{
    public string srcTriggerName;
    public string dstTriggerName;

    public FTEStepPlayDragAnim(string srcTriggerName,string dstTriggerName)
    {
        this.srcTriggerName = srcTriggerName;
        this.dstTriggerName = dstTriggerName;
    }

    public override IEnumerator Exec()
    {
        FTETrigger srcTrigger = null;
        FTETrigger dstTrigger = null;
        // Both triggers are looked up again every frame. The loop yields even in the frame where
        // both are found, so the step always takes at least one frame. No interrupt flag is
        // checked here.
        while (srcTrigger == null || dstTrigger == null)
        {
            srcTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(srcTriggerName);
            dstTrigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger(dstTriggerName);
            yield return null;
        }
        SingleInstanceComponent<FTEMask>.Get().SetDragAnimation(srcTrigger, dstTrigger);

    }

}
