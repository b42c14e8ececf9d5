using UnityEngine;

/// <summary>
/// Founding an alliance: its name and tag, the banner editor (attached under bannerRoot), and the
/// create button.
/// </summary>
public class AllianceCreateView : GUIView
{
    public UIInput inputName;
    public UIInput inputTag;
    public UIButton btnCreate;
    public UILabel lblBtnCreate;
    public GameObject bannerRoot;
}
