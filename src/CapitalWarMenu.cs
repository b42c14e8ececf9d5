/*
 * Capital war menu entry. It sets a localized title, opens the capital war main dialog on click,
 * and moves its horizontal anchors according to the border fortress state.
 */
using UnityEngine;
using GDSKit;

public class CapitalWarMenu: ChromeIconsMenu
{
    public UILabel lbl_title;
    public UIRect menu_rect;
    public GameObject eff_fight_time;
    public GameObject eff_notice_time;
    public BorderFortressProxy.OpenState state;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

        lbl_title.text = DI18n.T("dialog.capital_war.main.title");
        SetMenuAnchor();
    }

    public void OnClick()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.CapitalWarMain);
    }

    public void SetMenuAnchor()
    {
        // The state is recorded so the mediator can re-anchor when it changes. NotOpen uses the
        // first anchor pair, and any other state uses the second.
        state = App.ProxyMgr.BorderFortressProxy.CheckFortressStatus();
        if (state == BorderFortressProxy.OpenState.NotOpen)
        {
            menu_rect.leftAnchor.absolute = 172;
            menu_rect.rightAnchor.absolute = 292;
        }
        else
        {
            menu_rect.leftAnchor.absolute = 314;
            menu_rect.rightAnchor.absolute = 434;
        }
    }
}
