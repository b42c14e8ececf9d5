/// <summary>
/// Founding an alliance: its name and tag, and the create button.
/// </summary>
public class AllianceCreateView : GUIView
{
    public UIInput inputName;
    public UIInput inputTag;
    public UIButton btnCreate;
    public UILabel lblBtnCreate;
}
