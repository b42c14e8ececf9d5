/*
 * Top-left chrome icon for the guide book. It is always shown and never reports a notification,
 * its label is localized in InitMenu, and a click opens the StrongerGuide dialog.
 */
using UnityEngine;

public class StrongerGuideMenu : ChromeIconsMenu, ITopLeftIconMenu
{
    public UILabel nameLb;
    public GameObject menuRoot;

    public GameObject go { get { return gameObject; } }

    public bool isShown
    {
        get { return true; }
    }

    public bool hasNotify {
        get { return false; }
    }

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        
        nameLb.text = DI18n.T("button.guide_book");
    }

    public void OnClickGuideMenu()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.StrongerGuide);
    }
}
