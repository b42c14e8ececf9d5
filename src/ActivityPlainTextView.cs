/// <summary>
/// An activity that is only a title and a text.
/// </summary>
public class ActivityPlainTextView : GUIView
{
    public UILabel lblTitle;
    public UILabel lblContent;

    public void SetData(string title, string content)
    {
        lblTitle.text = title;
        lblContent.text = content;
    }
}
