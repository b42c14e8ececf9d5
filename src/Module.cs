using System.Collections.Generic;
using EventKit;
using UnityEngine;

/// <summary>
/// A part of the game that lives as a child of Game while a session runs. Game.CreateModule calls
/// OnRegister and Game.RemoveModule/ClearModules call OnRemove, which drops every listener the
/// module added.
/// </summary>
public class Module : MonoBehaviour, IEventListener
{
    private Dictionary<int, EventKit.EventHandler> _router = new Dictionary<int, EventKit.EventHandler>();

    public virtual void OnRegister()
    {
    }

    public virtual void OnRemove()
    {
        foreach (var li in _router)
        {
            App.EventMgr.Remove((EventId)li.Key, this);
        }
        _router.Clear();
    }

    /// <summary>
    /// Adding a second handler for one id replaces the first.
    /// </summary>
    protected void AddListener(EventId eventId, EventKit.EventHandler handler)
    {
        _router[(int)eventId] = handler;
        App.EventMgr.Register(eventId, this);
    }

    public void OnEvent(EventId eventId, object param)
    {
        EventKit.EventHandler handler;
        if (_router.TryGetValue((int)eventId, out handler))
        {
            handler(param);
        }
    }
}
