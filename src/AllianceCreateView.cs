using UnityEngine;

/// <summary>
/// Founding an alliance: its name and tag, its banner with the button that opens the banner editor
/// (under bannerRoot), and the create button.
/// </summary>
public class AllianceCreateView : GUIView
{
    public UIInput inputName;
    public UIInput inputTag;
    public UIButton btnCreate;
    public UILabel lblBtnCreate;
    public AllianceBanner banner;
    public UIButton btnBanner;
    public GameObject bannerRoot;
}
