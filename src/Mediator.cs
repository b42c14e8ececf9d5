using UnityEngine;
using System.Collections.Generic;
using EventKit;

/// <summary>
/// Base of the mediators: it sits on the view's object, reaches the view as View and routes the
/// events it listens to, one handler per event id. Game.AttachMediator calls OnRegister then
/// OnOpen; GUIMgr calls OnOpened after the opening animation, and OnBeforeRemove then OnRemove
/// when the view goes. OnRemove drops every listener.
/// </summary>
public class Mediator<T> : MonoBehaviour, IMediator, IEventListener where T : Component
{
    private T _view;
    private Dictionary<int, EventHandler> _router = new Dictionary<int, EventHandler>();

    public T View
    {
        get
        {
            if (_view == null)
            {
                _view = GetComponent<T>();
            }
            return _view;
        }
    }

    public virtual void OnRegister()
    {
        _view = GetComponent<T>();
    }

    public virtual void OnOpen(object param)
    {
    }

    public virtual void OnOpened()
    {
    }

    public virtual void OnBeforeRemove()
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
    /// A later handler for the same event replaces the earlier one.
    /// </summary>
    protected void AddListener(EventId eventId, EventHandler handler)
    {
        _router[(int)eventId] = handler;
        App.EventMgr.Register(eventId, this);
    }

    protected bool HasListener(EventId eventId)
    {
        return _router.ContainsKey((int)eventId);
    }

    protected void RmListener(EventId eventId)
    {
        if (_router.Remove((int)eventId))
        {
            App.EventMgr.Remove(eventId, this);
        }
    }

    public virtual void OnEvent(EventId eventId, object param)
    {
        EventHandler handler;
        if (_router.TryGetValue((int)eventId, out handler))
        {
            handler(param);
        }
    }

}
