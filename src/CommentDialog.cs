/*
 * Feedback prompt with a positive and a negative button; each button runs its assigned callback,
 * if any, then closes the dialog.
 */
using UnityEngine;

public class CommentDialog : GUIDialog
{

    public UILabel title_label;
    public UILabel desc_label;
    public UILabel positive_label;
    public UILabel negative_label;

    /// <summary>
    /// CommentMediator assigns these when the dialog opens; with a null callback the button just
    /// closes the dialog.
    /// </summary>
    public hdlBtnPositiveClicked positiveClicked;
    public hdlBtnNegativeClicked negativeClicked;

    public void InitView()
    {
        title_label.text = DI18n.T("dialog.comment.player_feedback");
        desc_label.text = DI18n.T("dialog.comment.is_enjoy");
        positive_label.text = DI18n.T("button.comment.positive");
        negative_label.text = DI18n.T("button.comment.negtive");
    }
    public void OnBtnPositiveClicked()
    {
        if (positiveClicked != null)
        {
            positiveClicked();
        }
        CloseSelf();
    }

    public void OnBtnNegativeClicked()
    {
        if (negativeClicked != null)
        {
            negativeClicked();
        }
        CloseSelf();
    }

    public delegate void hdlBtnPositiveClicked();

    public delegate void hdlBtnNegativeClicked();
}
