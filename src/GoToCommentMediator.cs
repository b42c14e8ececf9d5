/*
 * The follow-up dialog's button opens the store page and stores 1 under "IsPositiveComment" in
 * PlayerPrefs.
 */
using UnityEngine;
using GDSKit;
using proto_structs;

public class GoToCommentMediator : Mediator<GoToCommentDialog>
{

    public override void OnOpen(object param)
    {
        View.InitView();
        View.gotoCommentClicked = GoToComment;
    }

    private void GoToComment()
    {
        App.ProxyMgr.CommentProxy.GotoGooglePlay();
        PlayerPrefs.SetInt("IsPositiveComment", 1);
    }
}
