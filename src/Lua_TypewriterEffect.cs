/*
 * Lets Lua scripts restart or finish a TypewriterEffect, change its charsPerSecond and read
 * isActive. Each static wrapper reads the component off the Lua stack, acts on it, and pushes a
 * leading true before any result. reg then registers them all under a metatable whose parent is
 * MonoBehaviour.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_TypewriterEffect : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback marks these static methods as callable from native Lua code in AOT
	/// builds such as IL2CPP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetToBeginning(IntPtr l) {
		try {
			TypewriterEffect self=(TypewriterEffect)checkSelf(l);
			self.ResetToBeginning();
			// The leading true is the status value; methods with no result return a count of 1, so
			// Lua gets only that flag.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Finish(IntPtr l) {
		try {
			TypewriterEffect self=(TypewriterEffect)checkSelf(l);
			self.Finish();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_charsPerSecond(IntPtr l) {
		try {
			TypewriterEffect self=(TypewriterEffect)checkSelf(l);
			pushValue(l,true);
			// Getters return 2: the status flag, then the value.
			pushValue(l,self.charsPerSecond);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_charsPerSecond(IntPtr l) {
		try {
			TypewriterEffect self=(TypewriterEffect)checkSelf(l);
			int v;
			// Index 2 holds the new value; index 1 is the component.
			checkType(l,2,out v);
			self.charsPerSecond=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isActive(IntPtr l) {
		try {
			TypewriterEffect self=(TypewriterEffect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isActive);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"TypewriterEffect");
		addMember(l,ResetToBeginning);
		addMember(l,Finish);
		addMember(l,"charsPerSecond",get_charsPerSecond,set_charsPerSecond,true);
		// A null setter leaves isActive read-only from Lua.
		addMember(l,"isActive",get_isActive,null,true);
		createTypeMetatable(l,null, typeof(TypewriterEffect),typeof(UnityEngine.MonoBehaviour));
	}
}
