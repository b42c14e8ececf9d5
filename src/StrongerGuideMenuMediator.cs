/*
 * Mediator for the guide-book icon. Once the first-time guide is initialized, it opens the
 * top-left menu if it is folded, then registers the icon label as the guide trigger
 * "TopLeftMenuGuideBook".
 */
using UnityEngine;
using System;

public class StrongerGuideMenuMediator : Mediator<StrongerGuideMenu>
{
    public StrongerGuideMenuMediator()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        // 在 OnRegister 时注册所有关心的事件.
        AddListener(EventId.FTEInited, new EventKit.EventHandler(OnFTEInited));
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
    }

    private void OnFTEInited(object obj)
    {
        // A folded menu is opened first by simulating a click, so the trigger is added while the
        // menu is open.
        if (App.GUIMgr.MainChrome.TopLeftMenu.IsFolded) {
            App.GUIMgr.MainChrome.TopLeftMenu.OnClicked(gameObject);
        }
        FTEMask.AddTrigger("TopLeftMenuGuideBook", View.nameLb.gameObject, -1);
    }
}
