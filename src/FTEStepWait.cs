/*
 * General-purpose tutorial steps for waiting and for running code. They can wait for one event,
 * for any of several events or for a polled condition, run a plain action, or run an enumerator
 * supplied from elsewhere. Event waits either use the base SetWaitEventId/WaitEventId pair or set
 * a flag in OnEvent that Exec polls once per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FTEStepWaitEvent : FTEStepBase
{
    System.Action action;
    EventId actionEventId;
    Predicate<object> predicator;
    public FTEStepWaitEvent(EventId eventId, System.Action action = null, Predicate<object> predicator = null)
    {
        actionEventId = eventId;
        this.predicator = predicator;
        this.action = action;
    }

    public override IEnumerator Exec()
    {
        // The optional predicate is passed along with the event id to SetWaitEventId. The action
        // runs only after the wait ends.
        SetWaitEventId(actionEventId, predicator);
        yield return WaitEventId();

        if (action != null)
            action();
    }
}
public class FTEStepAction : FTEStepBase
{
    System.Action action;
    public FTEStepAction(System.Action action)
    {
        this.action = action;
    }

    public override IEnumerator Exec()
    {
        if (action != null)
            action();

        // No value is yielded, so the action runs and the step completes the first time it is
        // advanced.
        yield break;
    }
}
/// <summary>
/// 执行一个来自别处的Action协程
/// </summary>
public class FTEStepIEnumeratorAction : FTEStepBase
{
    System.Collections.IEnumerator cor;
    public FTEStepIEnumeratorAction(System.Collections.IEnumerator cor)
    {
        this.cor = cor;
    }
    public override System.Collections.IEnumerator Exec()
    {
        // The supplied enumerator is yielded as a single value, leaving its stepping to whatever
        // runs Exec.
        yield return cor;
    }
}
public class FTEStepWaitAnyEvent : FTEStepBase
{
    System.Action action;
    List<EventId> actionEventIds;
    bool gotAnyActionEvent;
    public FTEStepWaitAnyEvent(IEnumerable<EventId> eventIds, System.Action action = null)
    {
        actionEventIds = new List<EventId>();
        // The ids are copied at construction, so later changes to the passed collection have no
        // effect.
        actionEventIds.AddRange(eventIds);
        this.action = action;
    }

    public override void OnEvent(EventId eventId, object param)
    {
        base.OnEvent(eventId, param);
        if (actionEventIds != null && actionEventIds.Contains(eventId))
        {
            // The flag is never reset. Once any listed event has arrived, Exec finishes at its
            // next check, including on a later run.
            gotAnyActionEvent = true;
        }
    }

    public override IEnumerator Exec()
    {
        while (!gotAnyActionEvent)
            yield return null;

        if (action != null)
            action();
    }
    
}
/// <summary>
/// A reference-type holder: all code holding the same instance sees any change to value.
/// </summary>
public class ReferenceBool
{
    public bool value;
    public ReferenceBool(bool value)
    {
        this.value = value;
    }
}
public class FTEStepWaitState<T> : FTEStepBase
{
    public delegate bool IsFinishState(ref T param);

    IsFinishState checkHdl;
    T checkParam;
    EventId responseEventId;
    System.Action<object> hdlResponseEvent;

    public FTEStepWaitState(IsFinishState checkFinishHdl, T checkParamDefuatValue = default(T), EventId responseEventId = EventId.None, System.Action<object> hdlResponseEvent = null)
    {
        this.checkHdl = checkFinishHdl;
        this.checkParam = checkParamDefuatValue;
        this.responseEventId = responseEventId;
        this.hdlResponseEvent = hdlResponseEvent;
    }

    public override void OnEvent(EventId eventId, object param)
    {
        base.OnEvent(eventId, param);
        // hdlResponseEvent receives the payload whenever the event matches responseEventId. It
        // does not end the wait by itself.
        if (eventId == responseEventId)
        {
            hdlResponseEvent(param);
        }
    }

    public override IEnumerator Exec()
    {
        // checkHdl is called once per frame with checkParam by ref. Whatever it writes carries
        // into the next call, starting from the value given to the constructor.
        while (!checkHdl(ref checkParam))
        {
            yield return null;
        }
    }
}
