using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a cloud cover does: the callbacks around covering and uncovering, the work done while
/// covered, and the events (with a check on their param) that let the cloud lift.
/// </summary>
public class CloudMaskArg
{
    public Action onFinishCover;
    public Action onStartUncover;
    public Action onFinishUncover;
    public IEnumerator underCoverCor;
    public List<EventId> uncoverEventIds = new List<EventId>();
    public Predicate<object> uncoverPredicate;

    /// <summary>
    /// Makes the one event the cloud lifts on, in place of any set before.
    /// </summary>
    public EventId uncoverEventId
    {
        set
        {
            uncoverEventIds.Clear();
            uncoverEventIds.Add(value);
        }
    }
}

/// <summary>
/// The cloud that covers the screen while a scene changes. StartMask shows it and covers; once
/// covered it calls onFinishCover and runs the work under cover. EndMask (from the mediator, when
/// the uncover event came) lifts it after that work, calling onStartUncover before and
/// onFinishUncover after, and hides it again.
/// </summary>
public class GlobalCloudMask : MonoBehaviour
{
    public float coverDuration = 0.5f;
    public float uncoverDuration = 0.5f;

    private bool mEndRequested;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    public void StartMask(CloudMaskArg arg)
    {
        mEndRequested = false;
        gameObject.SetActive(true);
        StartCoroutine(MaskCo(arg));
    }

    public void EndMask()
    {
        mEndRequested = true;
    }

    private IEnumerator MaskCo(CloudMaskArg arg)
    {
        yield return Task.Wait(coverDuration);
        if (arg.onFinishCover != null)
        {
            arg.onFinishCover();
        }
        if (arg.underCoverCor != null)
        {
            yield return arg.underCoverCor;
        }
        while (!mEndRequested)
        {
            yield return null;
        }
        if (arg.onStartUncover != null)
        {
            arg.onStartUncover();
        }
        yield return Task.Wait(uncoverDuration);
        gameObject.SetActive(false);
        if (arg.onFinishUncover != null)
        {
            arg.onFinishUncover();
        }
    }
}
