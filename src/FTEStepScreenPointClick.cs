/*
 * Points the arrow and hollow at a screen position and waits for an FTEClick anywhere on screen.
 * The position is either fixed at construction or read from a delegate when Exec starts.
 */
using UnityEngine;
using System.Collections;

public class FTEStepScreenPointClick : FTEStepBase
{
    public delegate Vector2 GetScreenPointHdl();

    /// <summary>
    /// With the delegate constructor, this stays zero until Exec reads the delegate.
    /// </summary>
    private Vector2 screenPos = Vector2.zero;

    private bool recvClicked;
    private GetScreenPointHdl getScreenPointHdl;

    public FTEStepScreenPointClick(Vector2 screenPos)
    {
        this.screenPos = screenPos;
    }

    public FTEStepScreenPointClick(GetScreenPointHdl getScreenPointHdl)
    {
        this.getScreenPointHdl = getScreenPointHdl;
    }

    public override void OnEvent(EventId eventId, object param)
    {
        base.OnEvent(eventId, param);

        if (eventId == EventId.FTEClick)
        {
            // The click's position is not compared with screenPos, so any FTEClick ends the step.
            recvClicked = true;
        }
    }

    public override IEnumerator Exec()
    {
        if (getScreenPointHdl != null)
        {
            screenPos = getScreenPointHdl();
        }

        SingleInstanceComponent<FTEMask>.Get().SetArrowScreenPosition(screenPos + new Vector2(0, 0),
            ShowFTEArrow.Direction.ToDown);
        SingleInstanceComponent<FTEMask>.Get().SetHollowPos(screenPos, 0.15f);

        while (!recvClicked)
        {
            yield return null;
        }

        SingleInstanceComponent<FTEMask>.Get().HideArrow();
        SingleInstanceComponent<FTEMask>.Get().HideHollow();
    }

}
