/*
 * On each heartbeat, chooses the capital war menu effect from the event's open time and keeps the
 * menu's anchors matched to the fortress state.
 */
using UnityEngine;

public class CapitalWarMenuMediator : Mediator<CapitalWarMenu>
{
    private proto_structs.RpCapitalWarEventInfo active_info;
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.HeartBeat, OnHeartBeatAction);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen (param);
    }

    private void OnHeartBeatAction(object obj)
    {
        // The activity info is fetched on each heartbeat until it is first non-null, then cached.
        if (active_info == null)
        {
            active_info = App.ProxyMgr.CapitalWarProxy.ActivityInfo;    
        }

        if (active_info == null || active_info.openAt == -1)
        {
            return;
        }

        // 已开启时间
        if (active_info.openAt <= App.ProxyMgr.ApplicationProxy.CurrentServerTime)
        {
            Utils.SetActive(View.eff_notice_time, false);
            Utils.SetActive(View.eff_fight_time, true);
        }
        // 开始时间前一天之内
        else if(active_info.openAt - 86400L <= App.ProxyMgr.ApplicationProxy.CurrentServerTime)
        {
            Utils.SetActive(View.eff_notice_time, true);
            Utils.SetActive(View.eff_fight_time, false);
        }
        // 未开启，菜单项需要隐藏
        else
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, MainChrome.kCapitalWarMenu);
        }

        // Re-anchors only when the fortress state differs from the one the last SetMenuAnchor
        // recorded.
        if (View.state != App.ProxyMgr.BorderFortressProxy.CheckFortressStatus())
        {
            View.SetMenuAnchor();
        }
    }

}
