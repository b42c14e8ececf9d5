using UnityEngine;
using proto_structs;

/// <summary>
/// Writing a mail: receiver, subject and body inputs, each with its hint shown while empty, and the
/// send button. The receiver is a player, a whole alliance or a whole camp.
/// </summary>
public class NewMailDialog : GUIDialog
{
    public UILabel lblTitle;
    public UIInput receiverInput;
    public UIInput subjectInput;
    public UIInput bodyInput;
    public UILabel lblReceiverDefault;
    public UILabel lblSubjectDefault;
    public UILabel lblBodyDefault;
    public UILabel lblBodyContent;
    public UIScrollView bodyScrollView;
    public UIButton btnSend;
    public UILabel lblBtnSend;

    public void Init(string title)
    {
        lblTitle.text = title;
        lblBtnSend.text = DI18n.T("button.send");
        lblReceiverDefault.text = DI18n.T("dialog.mail.receiver");
        lblSubjectDefault.text = DI18n.T("dialog.mail.subject");
        lblBodyDefault.text = DI18n.T("dialog.mail.content");
        receiverInput.value = string.Empty;
        subjectInput.value = string.Empty;
        bodyInput.value = string.Empty;
        ShowHints();
    }

    public void SetReceiver(RpPlayerInfo player)
    {
        SetReceiverText(player.playerName, true);
    }

    public void SetReceiver(AllianceInfo alliance)
    {
        SetReceiverText("[" + alliance.tag + "]" + alliance.name, false);
    }

    public void SetReceiver(CampType camp)
    {
        Init(DI18n.T("button.mail"));
        SetReceiverText(DI18n.T("common.camp" + ((int)camp).ToString()), false);
    }

    void SetReceiverText(string text, bool editable)
    {
        receiverInput.value = text;
        receiverInput.enabled = editable;
        ShowHints();
    }

    public void SetSubject(string subject)
    {
        subjectInput.value = subject;
        ShowHints();
    }

    /// <summary>
    /// The body scrolls once its text is taller than the view.
    /// </summary>
    public void SetBounds(int width, int height)
    {
        bodyScrollView.ResetPosition();
    }

    void ShowHints()
    {
        lblReceiverDefault.gameObject.SetActive(string.IsNullOrEmpty(receiverInput.value));
        lblSubjectDefault.gameObject.SetActive(string.IsNullOrEmpty(subjectInput.value));
        lblBodyDefault.gameObject.SetActive(string.IsNullOrEmpty(bodyInput.value));
    }
}
