/*
 * Keeps the camp war menu in step with the border fortress open state. The state is checked on
 * open and on every heartbeat, except during FTE.
 */
using UnityEngine;

public class CampWarMenuMediator : Mediator<CampWarMenu>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.HeartBeat, OnHeartbeat);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen (param);

        // FTE不显示该菜单
        if(!AppEnv.IsFTE)
        {
            var openstate = App.ProxyMgr.BorderFortressProxy.CheckFortressStatus();
            RefreshMenuState(openstate);
        }      
    }

	void OnHeartbeat(object param) {
		if(!AppEnv.IsFTE)
        {
            var openstate = App.ProxyMgr.BorderFortressProxy.CheckFortressStatus();
            RefreshMenuState(openstate);
        }  
	}

    // 根据开启状态刷新菜单
    public void RefreshMenuState(BorderFortressProxy.OpenState openstate)
    {
        // NearOpen and Open show the menu and raise the flag. Every other state hides it, lowers
        // the flag and turns both effects off.
        if (openstate == BorderFortressProxy.OpenState.NearOpen || openstate == BorderFortressProxy.OpenState.Open)
        {
            View.SetShow(true);
            SetStatusOpen();
            SetAnimatorAction(openstate.Equals(BorderFortressProxy.OpenState.NearOpen));
        }
        else
        {
            View.SetShow(false);
            SetStatusNormal();

            Utils.SetActive(View.objNoticeTime, false);
            Utils.SetActive(View.objFightTime, false);
        }      
    }

    // 战火动画表现处理
    void SetAnimatorAction(bool ifOpen) {
        // True (NearOpen) shows the notice-time effect, and false (Open) shows the fight-time
        // effect.
        Utils.SetActive(View.objNoticeTime, ifOpen);
        Utils.SetActive(View.objFightTime, !ifOpen);
    }
       
    // 未开启时不显示旗子
    void SetStatusNormal()
    {
        View.SetFlag(false);
    }
        
    // 开启时显示旗子
    void SetStatusOpen()
    {
        View.SetFlag(true);
    }
}
