/*
 * Mediator for the seven-day login icon. It subscribes to the heartbeat event on registration, but
 * the handler does nothing, and OnOpen only defers to the base class.
 */
using UnityEngine;
using System;

public class SevenDayLoginMediator : Mediator<SevenDayLoginMenu>
{
 
    public SevenDayLoginMediator()
    {

    
    }


    public override void OnRegister()
    {
        base.OnRegister();
        // 在 OnRegister 时注册所有关心的事件.
        AddListener(EventId.HeartBeat, new EventKit.EventHandler(OnHeartBeat));
    }

    public override void OnOpen(object param)
    {

        base.OnOpen(param);
     

    }

   
    void OnHeartBeat(object obj)
    {
    }

}
