/*
 * Makes TimerManager callable from Lua through SLua. Each wrapper reads its arguments from the Lua
 * stack, calls the matching TimerManager member and pushes true followed by any result. It returns
 * the number of values it pushed. An exception is caught and passed to error, so it does not cross
 * into native Lua code. reg fills the "TimerManager" type table with these wrappers before
 * createTypeMetatable builds the metatable with the constructor attached.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_TimerManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new TimerManager();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Instance_s(IntPtr l) {
		try {
			var ret=TimerManager.Instance();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DelayCallFunc(IntPtr l) {
		try {
			TimerManager self=(TimerManager)checkSelf(l);
			TimerManager.TimerTickDelegate a1;
			// Position 1 holds self, so arguments start at 2: the Lua value there becomes a
			// TimerTickDelegate through checkDelegate, and the float at 3 is the second argument.
			LuaDelegation.checkDelegate(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			var ret=self.DelayCallFunc(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RepeatCallFunc(IntPtr l) {
		try {
			TimerManager self=(TimerManager)checkSelf(l);
			TimerManager.TimerTickDelegate a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			float a3;
			checkType(l,4,out a3);
			TimerManager.OnBeginTimerDelegate a4;
			LuaDelegation.checkDelegate(l,5,out a4);
			TimerManager.OnEndTimerDelegate a5;
			LuaDelegation.checkDelegate(l,6,out a5);
			// Arguments are read from positions 2 to 6 in order; the tick, begin and end callbacks
			// all go through checkDelegate.
			var ret=self.RepeatCallFunc(a1,a2,a3,a4,a5);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DestroyTimer(IntPtr l) {
		try {
			TimerManager self=(TimerManager)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			// DestroyTimer returns nothing, so only true is pushed and the count is 1.
			self.DestroyTimer(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Tick(IntPtr l) {
		try {
			TimerManager self=(TimerManager)checkSelf(l);
			float a1;
			checkType(l,2,out a1);
			self.Tick(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Destroy(IntPtr l) {
		try {
			TimerManager self=(TimerManager)checkSelf(l);
			self.Destroy();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"TimerManager");
		addMember(l,Instance_s);
		addMember(l,DelayCallFunc);
		addMember(l,RepeatCallFunc);
		addMember(l,DestroyTimer);
		addMember(l,Tick);
		addMember(l,Destroy);
		createTypeMetatable(l,constructor, typeof(TimerManager));
	}
}
