using UnityEngine;

/// <summary>
/// The top-left icon that leads to the generals' recruiting screen once the mission level unlocks
/// it (MainChromeMediator shows the menu then).
/// </summary>
public class GeneralRecruitMenu : ChromeIconsMenu, ITopLeftIconMenu
{
    public UILabel nameLb;
    public UIButton btnRecruit;

    public bool isShown { get; set; }
    public bool hasNotify { get { return false; } }
    public GameObject go { get { return this.gameObject; } }

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        nameLb.text = DI18n.T("button.general_recruit");
    }
}
