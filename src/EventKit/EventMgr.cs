/*
 * Dispatches game events by id to three kinds of receivers: the PostHandler delegate, the
 * listeners registered for the id, and optionally a Lua event name mapped to the id. Post calls
 * them in that order with the same param. Listener lists are keyed by the integer value of
 * EventId, and ClearAll empties both the listener table and the Lua table.
 */
using System;
using System.Collections.Generic;

namespace EventKit
{
    public class EventMgr
    {
        public delegate void PostDelegate(EventId eventId, object param);
        public event PostDelegate PostHandler;
        
        private Dictionary<int, List<IEventListener>> _router = new Dictionary<int, List<IEventListener>>();
		
		private Dictionary<int, string> _cShapToLuaDic = new Dictionary<int, string>();
        
        private bool isCleared = false;
		
		public void RegisterCSharpEventToLuaEvent(int cShapEventId, string luaEventId)
		{
			// The first mapping for an id wins; later calls for that id are ignored until
			// UnRegisterCSharpEventToLuaEvent removes it.
			if (!_cShapToLuaDic.ContainsKey(cShapEventId))
			{
				_cShapToLuaDic[cShapEventId] = luaEventId;
			}
		}
		
		public void UnRegisterCSharpEventToLuaEvent(int cShapEventId)
		{
			_cShapToLuaDic.Remove(cShapEventId);
		}
		
		public void PostLuaEvent(string eventName, params object[] args)
		{
			if (!LuaGameManager.instance().CheckAvailable())
				return;
			
			// Calls the Lua global function OnHandleEventFromCS with the event name and args, but
			// only when LuaGameManager reports itself available and the function is found.
			SLua.LuaFunction func = LuaGameManager.instance().GetState().getFunction("OnHandleEventFromCS");

			if(func != null)
				func.call(eventName, args);
		}

        public void Post(EventId eventId, object param = null)
        {
            int evt = (int)eventId;
            if (PostHandler != null)
            {
                PostHandler(eventId, param);
            }
            List<IEventListener> listeners = new List<IEventListener>();
            List<IEventListener> tempListeners = new List<IEventListener>();
            if (_router.TryGetValue(evt, out listeners))
            {
                // Iterating a copy lets a listener Register or Remove during OnEvent without
                // breaking the foreach over the stored list.
                tempListeners.AddRange(listeners);
                foreach (IEventListener listener in tempListeners)
                {
                    listener.OnEvent(eventId, param);
                }
            }
			
			string luaEventId = string.Empty;
			if (_cShapToLuaDic.TryGetValue(evt, out luaEventId))
			{
				// param becomes the single extra Lua argument, wrapped by the params array even
				// when it is null.
				PostLuaEvent(luaEventId, param);
            }
        }

        public void Register(EventId eventId, IEventListener listener)
        {
            int eid = (int)eventId;
            List<IEventListener> listeners = null;
            if (!_router.ContainsKey(eid))
            {
                listeners = new List<IEventListener>();
                _router.Add(eid, listeners);
            }
            else
            {
                listeners = _router[eid];
            }
            bool listned = false;
            // The duplicate check compares by reference, so a listener registered twice for an id
            // still gets one call per Post.
            for (int i = 0; i < listeners.Count; i++)
            {
                if (listeners[i] == listener)
                {
                    listned = true;
                    break;
                }
            }
            if (!listned)
            {
                listeners.Add(listener);
            }
        }
        public void Remove(EventId eventId, IEventListener listener)
        {
            int eid = (int)eventId;
            if (_router.ContainsKey(eid))
            {
                List<IEventListener> listeners = _router[eid];
                // Lists are kept even after they become empty, so a later Remove for that id logs
                // the missing-listener error rather than the missing-event one.
                if (listeners.Contains(listener))
                {
                    listeners.Remove(listener);
                }
                else
                {
                    DebugLogger.LogError("# Listeners didn't contains " + listener + "  " + eventId, DebuggerType.Common);
                }
            }
            else
            {
                // isCleared is set by ClearAll and never reset, so after a clear, removals for
                // unknown ids stay silent.
                if (!isCleared)
                {
                    DebugLogger.LogError("# Event Router didn't contains event " + eventId, DebuggerType.Common);
                }
            }
        }

        public void ClearAll()
        {
            this._router.Clear();
			this._cShapToLuaDic.Clear();
            this.isCleared = true;
        }
    }
}
