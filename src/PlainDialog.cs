using System;

/// <summary>
/// What the plain dialogs share: a title, a text, and an OK button whose tap goes to hdlOk.
/// </summary>
public class PlainDialog : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblContent;
    public UIButton btnOk;
    public UILabel lblBtnOk;

    public Action hdlOk;

    public void SetTexts(string title, string content, string ok)
    {
        lblTitle.text = title;
        lblContent.text = content;
        lblBtnOk.text = ok;
        UIEventListener.Get(btnOk.gameObject).onClick = go =>
        {
            if (hdlOk != null)
            {
                hdlOk();
            }
        };
    }
}
