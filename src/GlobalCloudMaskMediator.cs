/*
 * Runs the global cloud mask view. On StartGlobalCloudMask it starts the mask and listens for the
 * argument's uncover events, and ends the mask once an allowed event arrives. Only one mask may
 * run at a time: isRunning is set at start and cleared by the onFinishUncover callback. A relogin
 * quit-battle check that comes in a battle scene while the mask runs is held in
 * reloginQuitBattleCheck, and ReloginQuitBattleCall is posted when uncovering finishes; otherwise
 * it is posted at once.
 */
using System.Collections.Generic;
using UnityEngine;
public class GlobalCloudMaskMediator : Mediator<GlobalCloudMask>
{
    /// <summary>
    /// 阻挡期间拦截 ReloginQuitBattleCall，阻挡结束执行
    /// </summary>
    private bool reloginQuitBattleCheck;

    bool isRunning = false;
    List<EventId> pendingUncoverEvts = new List<EventId>();
    bool lastUncoverRejected = false;

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.StartGlobalCloudMask, param =>
        {
            StartGlobalCloudMask(param as CloudMaskArg);
        });

        AddListener(EventId.ReloginQuitBattleCheckCloudFinish, OnReloginQuitBattle);
    }

    void StartGlobalCloudMask(CloudMaskArg arg)
    {
        if (isRunning)
        {
            Debug.LogError("Trying to start cloud cover while it's busy!");
            return;
        }
        arg.onFinishUncover += () =>
        {
            isRunning = false;
            if (reloginQuitBattleCheck)
            {
                App.EventMgr.Post(EventId.ReloginQuitBattleCall, null);
                reloginQuitBattleCheck = false;
            }
        };
        isRunning = true;

        View.StartMask(arg);
        System.Predicate<object> pred = arg.uncoverPredicate;
        foreach (var evt in arg.uncoverEventIds)
        {
            pendingUncoverEvts.Add(evt);
            AddListener(evt, (param) =>
            {
                // The listener acts only when its event is the sole pending one; OnEvent drops the
                // other pending events as they fire.
                if (pendingUncoverEvts.Count != 1)
                {
                    return;
                }

                if (pred == null || pred.Invoke(param))
                {
                    pred = null;
                    View.EndMask();
                }
                else
                {
                    // A rejection makes the next OnEvent pass keep this event's listener and
                    // pending entry, so the event can fire again and be tested again.
                    lastUncoverRejected = true;
                }
            });
        }
    }

    private void OnReloginQuitBattle(object param)
    {

    }

    public override void OnEvent(EventId eventId, object param)
    {
        base.OnEvent(eventId, param);

        if (eventId == EventId.ReloginQuitBattleCheckCloudFinish
            && App.SceneMgr.IsInBattleScene)
        {
            if (isRunning)
                reloginQuitBattleCheck = true;
            else
                App.EventMgr.Post(EventId.ReloginQuitBattleCall, null);
        }

        // Each uncover event is listened to once; its listener and pending entry are dropped after
        // it fires, unless the predicate rejected the last pending one.
        if (pendingUncoverEvts.Contains(eventId) && !lastUncoverRejected)
        {
            RmListener(eventId);
            pendingUncoverEvts.Remove(eventId);
        }
        // Reset after every event, so a rejection shields only the event then being handled.
        lastUncoverRejected = false;
    }
}
