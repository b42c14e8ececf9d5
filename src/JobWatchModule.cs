/*
 * Forwards each HeartBeat event to JobProxy.LocalHeartBeat, ignoring the event's parameter.
 */
using UnityEngine;

public class JobWatchModule : Module
{
    public JobWatchModule()
    {
    }

    void Start()
    {
        AddListener(EventId.HeartBeat, OnHeartBeat);
    }

    void OnHeartBeat(object param)
    {
        App.ProxyMgr.JobProxy.LocalHeartBeat();
    }
}
