/*
 * Thank-you dialog shown after a successful rating claim; it displays the configured reward amount
 * and a button that runs its callback, if set, then closes.
 */
using UnityEngine;

public class GoToCommentDialog : GUIDialog
{

    public UILabel title_label;
    public UILabel gift_label;
    public UILabel gold_num;
    public UILabel desc_label;
    public UILabel gotocomment_label;

    public hdlBtnGoToCommentClicked gotoCommentClicked;

    public void InitView()
    {
        title_label.text = DI18n.T("dialog.comment.thanks");
        gift_label.text = DI18n.T("dialog.comment.gain");
        desc_label.text = DI18n.T("dialog.comment.rate");
        // Shows the raw config string as is; it is the same value CommentProxy parses for the
        // toaster.
        gold_num.text = GDSKit.parameter.GetInstance("comment_reward").parameter_value;
        gotocomment_label.text = DI18n.T("button.comment.hero");
    }

    public void OnBtnGoToCommentClicked()
    {
        if (gotoCommentClicked != null)
        {
            gotoCommentClicked();
        }
        CloseSelf();
    }

    public delegate void hdlBtnGoToCommentClicked();
}
