/*
 * Wires up the feedback prompt: the positive answer asks the server for the rating reward through
 * CommentProxy, and either answer closes the dialog.
 */
using UnityEngine;
using GDSKit;
using proto_structs;

public class CommentMediator : Mediator<CommentDialog> {
    public override void OnOpen(object param)
    {
        View.InitView();
        View.positiveClicked = PositiveCommemt;
        View.negativeClicked = negativeComment;
    }

    private void PositiveCommemt()
    {
        App.ProxyMgr.CommentProxy.RequestRateReward();
        View.CloseSelf();
    }

    private void negativeComment()
    {
        View.CloseSelf();
    }
}
