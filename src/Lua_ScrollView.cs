/*
 * Exposes ScrollView to Lua. Each wrapper reads the instance from stack index 1 and its arguments
 * from index 2, calls the member, then pushes true followed by any result. reg installs the
 * wrappers on a type table whose metatable links MonoBehaviour as the base type.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_ScrollView : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MoveRelative(IntPtr l) {
		try {
			ScrollView self=(ScrollView)checkSelf(l);
			UnityEngine.Vector3 a1;
			// A non-Vector3 argument makes checkType throw, and the catch turns that into a Lua
			// error.
			checkType(l,2,out a1);
			self.MoveRelative(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetPosition(IntPtr l) {
		try {
			ScrollView self=(ScrollView)checkSelf(l);
			self.ResetPosition();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onMoved(IntPtr l) {
		try {
			ScrollView self=(ScrollView)checkSelf(l);
			pushValue(l,true);
			// The getter returns two values: the success flag first, then the current delegate.
			pushValue(l,self.onMoved);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onMoved(IntPtr l) {
		try {
			ScrollView self=(ScrollView)checkSelf(l);
			System.Action v;
			// The Lua function is converted to a System.Action, and the plain assignment below
			// replaces any earlier handler rather than adding to it.
			LuaDelegation.checkDelegate(l,2,out v);
			self.onMoved=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Offset(IntPtr l) {
		try {
			ScrollView self=(ScrollView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Offset);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"ScrollView");
		addMember(l,MoveRelative);
		addMember(l,ResetPosition);
		addMember(l,"onMoved",get_onMoved,set_onMoved,true);
		// The null setter makes Offset read-only from Lua.
		addMember(l,"Offset",get_Offset,null,true);
		createTypeMetatable(l,null, typeof(ScrollView),typeof(UnityEngine.MonoBehaviour));
	}
}
