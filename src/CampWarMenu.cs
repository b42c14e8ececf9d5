/*
 * Chrome entry for the camp war hall. It sets a localized label, opens the CampWar dialog on
 * click, and exposes toggles for its root object and for the fortress proxy's flag.
 */
using UnityEngine;
using GDSKit;

/**
 *  战争大厅——首都战，国战菜单项
 *  + 大标签
 *  + 小标签
 */
public class CampWarMenu : ChromeIconsMenu
{
    public UILabel nameLb;

    public GameObject menuRoot;
    public GameObject objNoticeTime;
    public GameObject objFightTime;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

        nameLb.text = DI18n.T("button.campwar");
    }

    public void OnClickCapmWarMenu()
    {
        // 打开战争大厅window
        App.GUIMgr.OpenDialog(GUIDialogId.CampWar);
    }

    public void SetFlag(bool isShow)
    {
        App.ProxyMgr.BorderFortressProxy.ifFlagShow = isShow;
    }

    public void SetShow(bool isShow)
    {
        menuRoot.SetActive(isShow);
    }
}
