/*
 * Connects the offer dialog to events: the open parameter, cast to int, is the starting offer
 * index, list updates rebuild the dialog, and each heartbeat refreshes the countdown on the centre
 * page.
 */
using UnityEngine;

public class GiftPackageOfferMediator : Mediator<GiftPackageOfferDialog>
{
    public GiftPackageOfferMediator()
        : base()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.HeartBeat, OnHeartBeatAction);
        AddListener(EventId.OnOfferListUpdated, View.UpdateOfferList);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init((int)param);
    }

    private void OnHeartBeatAction(object obj)
    {
        View.drag_view.GetCenterItemComponent<GiftOfferItem>().UpdateTime();
    }
}
