/// <summary>
/// The player's alliance: name and tag, leader, level, members and power, and buttons to write to
/// all members, to raise the alliance, to change its language and to leave it; its banner, with
/// the button that opens the banner editor (under bannerRoot) for a member whose rank may change it.
/// </summary>
public class AllianceInfoView : GUIView
{
    public AllianceBanner banner;
    public UIButton btnBanner;
    public UnityEngine.GameObject bannerRoot;
    public UILabel lblName;
    public UILabel lblLeader;
    public UILabel lblLevel;
    public UILabel lblMembers;
    public UILabel lblPower;
    public UIButton btnMail;
    public UIButton btnUpgrade;
    public UIButton btnLanguage;
    public UIButton btnQuit;
}
