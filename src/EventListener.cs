/*
 * Keeps a per-object table that maps each event id to one handler and mirrors every add or remove
 * into App.EventMgr; the manager then calls OnEvent, which looks up the id and runs its handler.
 * Subclasses register in OnInit, which is reached through Init. Destroy runs OnRemove, which
 * unregisters every id once, and the finalizer logs an error if that never happened.
 */
using UnityEngine;
using System.Collections.Generic;
using EventKit;

public class EventListener : IEventListener
{
	private bool _removed = false;

	Dictionary<EventId, EventHandler> _router = new Dictionary<EventId, EventHandler> ();

	public EventListener ()
	{

	}

	public void Init ()
	{
		OnInit ();
	}

	public void Destroy ()
	{
		OnRemove ();
	}

	protected virtual void OnRemove ()
	{
		// The flag makes teardown run once and also tells the finalizer whether Destroy ran.
		if (!_removed) {
			_removed = true;
			ClearListener ();
		}
	}

	protected virtual void OnInit ()
	{

	}

	//析构函数
	~EventListener ()
	{
		if (!_removed) {
			DebugLogger.LogError (GetType () + " didn't remove before destruct!!!");
		}
	}

	protected void AddListener (EventId eventId, EventHandler handler)
	{
		// Only one handler is allowed per id: a second add is logged and dropped, the first
		// handler is kept, and the manager is not registered with twice.
		if (_router.ContainsKey (eventId)) {
			DebugLogger.LogError ("#EventListener Should Not Add Two Listener for One Event");
		} else {
			_router.Add (eventId, handler);
			App.EventMgr.Register (eventId, this);
		}
	}

	protected void RmListener (EventId eventId)
	{
		if (!_router.ContainsKey (eventId)) {
			DebugLogger.LogError ("#EventListener Rm a Listener that didn't Add");
		} else {
			_router.Remove (eventId);
			App.EventMgr.Remove (eventId, this);
		}
	}

	protected bool HasListener (EventId eventId)
	{
		return _router.ContainsKey (eventId);
	}

	protected void ClearListener ()
	{
		if (null != _router) {
			foreach (KeyValuePair<EventId, EventHandler> pair in _router) {
				App.EventMgr.Remove (pair.Key, this);
			}

			_router.Clear ();
			// After this, AddListener, RmListener and HasListener all throw because the
			// router is null, and OnEvent ignores events. The object cannot be reused after Destroy.
			_router = null;
		}
	}

	public virtual void OnEvent (EventId eventId, object param)
	{
		if (null == _router) {
			return;
		}
		if (_router.ContainsKey (eventId)) {
			_router [eventId] (param);
		} else {
			// The router and the manager's registrations are kept in step by AddListener and
			// RmListener, so this branch only logs.
			DebugLogger.LogError ("#EventListener Got An Event that it didn't interest");
		}
	}
}
