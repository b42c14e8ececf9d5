/*
 * Binds EventKit.EventMgr for Lua through a no-argument constructor and instance functions. They
 * map C# event ids to named Lua events, post events, register and remove listeners, and clear
 * everything. Each function takes the manager at index 1 and its arguments from index 2, calls the
 * C# member and returns only the success flag, so no call here hands a result back to Lua.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_EventKit_EventMgr : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new EventKit.EventMgr();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RegisterCSharpEventToLuaEvent(IntPtr l) {
		try {
			EventKit.EventMgr self=(EventKit.EventMgr)checkSelf(l);
			int a1;
			// The int id at index 2 is paired with the Lua event name at index 3;
			// UnRegisterCSharpEventToLuaEvent later takes only the id.
			checkType(l,2,out a1);
			string a2;
			checkType(l,3,out a2);
			self.RegisterCSharpEventToLuaEvent(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnRegisterCSharpEventToLuaEvent(IntPtr l) {
		try {
			EventKit.EventMgr self=(EventKit.EventMgr)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			self.UnRegisterCSharpEventToLuaEvent(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PostLuaEvent(IntPtr l) {
		try {
			EventKit.EventMgr self=(EventKit.EventMgr)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			object[] a2;
			// checkParams gathers the arguments from index 3 onward into one object array, so
			// mgr:PostLuaEvent("x", 1, 2) passes "x" and an array holding the two values.
			checkParams(l,3,out a2);
			self.PostLuaEvent(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Post(IntPtr l) {
		try {
			EventKit.EventMgr self=(EventKit.EventMgr)checkSelf(l);
			EventId a1;
			// Unlike PostLuaEvent, Post takes an EventId enum and exactly one payload at index 3,
			// read as a plain object.
			checkEnum(l,2,out a1);
			object a2;
			checkType(l,3,out a2);
			self.Post(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Register(IntPtr l) {
		try {
			EventKit.EventMgr self=(EventKit.EventMgr)checkSelf(l);
			EventId a1;
			checkEnum(l,2,out a1);
			EventKit.IEventListener a2;
			// The listener must convert to EventKit.IEventListener; Remove takes the same id and
			// listener pair.
			checkType(l,3,out a2);
			self.Register(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Remove(IntPtr l) {
		try {
			EventKit.EventMgr self=(EventKit.EventMgr)checkSelf(l);
			EventId a1;
			checkEnum(l,2,out a1);
			EventKit.IEventListener a2;
			checkType(l,3,out a2);
			self.Remove(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearAll(IntPtr l) {
		try {
			EventKit.EventMgr self=(EventKit.EventMgr)checkSelf(l);
			// ClearAll takes only self.
			self.ClearAll();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"EventKit.EventMgr");
		addMember(l,RegisterCSharpEventToLuaEvent);
		addMember(l,UnRegisterCSharpEventToLuaEvent);
		addMember(l,PostLuaEvent);
		addMember(l,Post);
		addMember(l,Register);
		addMember(l,Remove);
		addMember(l,ClearAll);
		createTypeMetatable(l,constructor, typeof(EventKit.EventMgr));
	}
}
