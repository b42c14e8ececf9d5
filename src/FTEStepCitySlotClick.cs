/*
 * Guides the player to tap one city building slot. Exec places the arrow and hollow over the
 * slot's screen position and then waits for OnEvent to judge an FTEClick. A click within 100
 * pixels of the slot is a hit, and a hit posts CityViewInteractiveClickTheSlot with the slot ID.
 * Without an interrupt handler, a miss is ignored; with one, a miss calls the handler instead. In
 * every case the mask then blocks all input and hides the pointer.
 */
using UnityEngine;
using System.Collections;

public class FTEStepCitySlotClick : FTEStepBase
{
    private Vector2 slotScreenPos = Vector2.zero;
    private int slotId;
    /// <summary>
    /// The value is 0 before any click, 1 after a hit and -1 after a miss. Each new click
    /// overwrites it.
    /// </summary>
    private int recvSlotClicked;
    private System.Action handler;

    public FTEStepCitySlotClick(int slotId,System.Action interruptHandler = null)
    {
        this.slotId = slotId;
        this.handler = interruptHandler;
    }

    public override void OnEvent(EventId eventId, object param)
    {
        base.OnEvent (eventId, param);

        if (eventId == EventId.FTEClick) {
            Vector2 pos = (Vector2)param;
            // Example: with the slot at (400,300) and a click at (460,380), the distance is
            // exactly 100. That is not less than 100, so the click is a miss.
            if ((pos - this.slotScreenPos).magnitude < 100.0f) {
                recvSlotClicked = 1;
            } else {
                recvSlotClicked = -1;
            }
        }
    }

    public override IEnumerator Exec()
    {
        CityView view = CityView.Current;
        CityBuildingSlot slot = view.GetSlot(slotId);
        
        slotScreenPos = view.CityCamera.WorldToScreenPoint(slot.transform.position).xy();
        SingleInstanceComponent<FTEMask>.Get().SetArrowScreenPosition(slotScreenPos + new Vector2(0, 50), ShowFTEArrow.Direction.ToDown);
        SingleInstanceComponent<FTEMask>.Get().SetHollowPos(slotScreenPos, 0.15f);

        if (this.handler == null) {
            // A miss sets -1, which keeps this loop waiting, so only a hit can end it.
            while (recvSlotClicked <= 0) {
                yield return null;
            }

            App.EventMgr.Post (EventId.CityViewInteractiveClickTheSlot, slotId);
        } else {
            // With a handler, any click ends the wait, and the branch below decides between the
            // handler and the slot event.
            while (recvSlotClicked == 0) {
                yield return null;
            }

            if (recvSlotClicked < 0) {
                this.handler();
            } else {
                App.EventMgr.Post (EventId.CityViewInteractiveClickTheSlot, slotId);
            }
        }

        SingleInstanceComponent<FTEMask>.Get().BlockAll();
        SingleInstanceComponent<FTEMask>.Get().HideArrow();
        SingleInstanceComponent<FTEMask>.Get().HideHollow();
    }

}
