/*
 * Runs the gift-box part of the city tutorial as three stages, one after another. The first stage
 * points the mask's arrow and hollow at the zombie gift box and allows it to be picked up. The
 * second stage turns picking off again, hides the pointer and masks the screen. The third stage
 * posts an event that hides the mail-attachment toaster. The stages are AsyncExec steps kept in a
 * list, and _curStep lets OnEvent forward events only to the stage that is running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FTEStepCityBoxClick : FTEStepBase
{
    /// <summary>
    /// Holds the stage that is running. It is not reset after the last stage, so events that arrive
    /// later still reach that final stage.
    /// </summary>
    private FTEStepBase _curStep;
    private List<FTEStepBase> _steps = new List<FTEStepBase>();

    public FTEStepCityBoxClick()
    {
    }

    public override System.Collections.IEnumerator Exec()
    {
        // The list is cleared first so that a second call to Exec does not append a new set of
        // stages after the old ones.
        _steps.Clear();
        // click the gift_box
        _steps.Add(new AsyncExec(
            delegate() {
                FTEModule.SendFteEventLog(19, 0, true);
            },
            delegate () {
                var view = CityView.Current;
                // The gift box's world position is projected through the city camera and reduced
                // to its x and y screen coordinates.
                var screenPos = view.CityCamera.WorldToScreenPoint(view.GetZombieGiftBox().transform.position).xy();
                // The arrow sits 50 pixels above the box and points down at it.
                SingleInstanceComponent<FTEMask>.Get().SetArrowScreenPosition(screenPos + new Vector2(0, 50), ShowFTEArrow.Direction.ToDown);
                SingleInstanceComponent<FTEMask>.Get().SetHollowPos(screenPos, 0.15f);
                // Picking up is allowed only once the pointer is showing, and the second stage
                // turns it off again.
                view.SetZombieManagerCanPickUpGiftBox(true);
            }, EventId.DropZombieGiftBox
        ));

        // stop picking up the gift_box
        _steps.Add(new AsyncExec(
            delegate() {
                FTEModule.SendFteEventLog(20, 0, true);
            },
            delegate () {
                var view = CityView.Current;
                view.SetZombieManagerCanPickUpGiftBox(false);
                SingleInstanceComponent<FTEMask>.Get().HideArrow();
                SingleInstanceComponent<FTEMask>.Get().HideHollow();
                SingleInstanceComponent<FTEMask>.Get().SetMask(true);

                FTEModule.SendFteEventLog(21, 0, true);
            }, EventId.PickUpZombieGiftBox
       ));

        _steps.Add(new AsyncExec(delegate ()
        {
            App.EventMgr.Post(EventId.HideToaster, Toaster.ToasterType.MailAttachment);
        }));

        // wait until all step finish
        foreach (var step in _steps)
        {
            // This is set before the stage runs, so every event raised during that stage is
            // forwarded to it.
            _curStep = step;
            yield return step.Exec();
        }
    }

    public override void OnEvent(EventId eventId, object param)
    {
        // This is null until Exec starts its first stage.
        if (_curStep != null)
        {
            _curStep.OnEvent(eventId, param);
        }
    }
}
