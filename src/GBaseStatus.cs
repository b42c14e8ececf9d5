/*
 * Routes events from App.EventMgr to per-event handlers. AddListener records one handler per event
 * id and registers this object with the manager. OnEvent looks the id up and invokes its handler,
 * and ClearListener unregisters every recorded id before emptying the table.
 */
using System;
using System.Collections.Generic;
using EventKit;

public class GBaseStatus : IEventListener
{
	private Dictionary<int ,EventKit.EventHandler> _router = new Dictionary<int, EventKit.EventHandler> ();

	protected void AddListener (EventId eventId, EventKit.EventHandler handler)
	{
		int key = (int)eventId;
		Utils.AssertNotNull (handler);
		Utils.AssertNotNull (!_router.ContainsKey(key));

		// Dictionary.Add throws on a duplicate key, so each event id can hold only one handler per
		// instance.
		_router.Add (key, handler);
		App.EventMgr.Register (eventId, this);
	}

	protected void ClearListener ()
	{
		foreach (var li in _router)
		{
			App.EventMgr.Remove ((EventId)li.Key, this); 
		}

		_router.Clear ();
	}

	public void OnEvent (EventId eventId, object param)
	{
		int key = (int)eventId; 
		if (_router.ContainsKey (key))
		{
			_router [key].Invoke (param); 
		}
		else
		{
			DebugLogger.LogError ("#Module Got An Event that it didn't interest", DebuggerType.Common); 
		}
	}
}
