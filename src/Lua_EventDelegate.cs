/*
 * Exposes EventDelegate to Lua: a constructor wraps a Lua function as an EventDelegate.Callback,
 * and static helpers run, add, replace or remove callbacks in a List<EventDelegate> supplied from
 * Lua. Each helper reads the list from index 1 and, where needed, the callback from index 2,
 * converted by LuaDelegation.checkDelegate.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_EventDelegate : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			EventDelegate.Callback a1;
			// The callback is read from index 2, not 1, because when Lua creates an object by
			// calling the type, index 1 holds the type table itself.
			LuaDelegation.checkDelegate(l,2,out a1);
			var o=new EventDelegate(a1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Execute_s(IntPtr l) {
		try {
			System.Collections.Generic.List<EventDelegate> a1;
			checkType(l,1,out a1);
			// Execute passes the list straight through and returns only the success flag.
			EventDelegate.Execute(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Add_s(IntPtr l) {
		try {
			System.Collections.Generic.List<EventDelegate> a1;
			checkType(l,1,out a1);
			EventDelegate.Callback a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			// Add's result is pushed after the success flag, giving Lua two values; Set below
			// returns only the flag, while Remove also returns its result.
			var ret=EventDelegate.Add(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Set_s(IntPtr l) {
		try {
			System.Collections.Generic.List<EventDelegate> a1;
			checkType(l,1,out a1);
			EventDelegate.Callback a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			EventDelegate.Set(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Remove_s(IntPtr l) {
		try {
			System.Collections.Generic.List<EventDelegate> a1;
			checkType(l,1,out a1);
			EventDelegate.Callback a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			var ret=EventDelegate.Remove(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"EventDelegate");
		addMember(l,Execute_s);
		addMember(l,Add_s);
		addMember(l,Set_s);
		addMember(l,Remove_s);
		createTypeMetatable(l,constructor, typeof(EventDelegate));
	}
}
