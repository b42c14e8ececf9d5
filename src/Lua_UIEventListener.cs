/*
 * Binds UIEventListener for Lua. Get_s wraps the static UIEventListener.Get on a GameObject and
 * pushes back whatever it returns, while parameter and four event callbacks are instance
 * properties. Handler setters convert a Lua function with checkDelegate into VoidDelegate for
 * onClick, onDragOver and onDragOut, and into BoolDelegate for onPress. All functions report
 * success with a leading true and hand exceptions to error.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIEventListener : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Get_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			// As a static call there is no self, so the GameObject is the first stack slot, index
			// 1, unlike the instance setters, which read index 2.
			checkType(l,1,out a1);
			var ret=UIEventListener.Get(a1);
			pushValue(l,true);
			// The returned object follows the status flag, giving a return count of 2.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_parameter(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.parameter);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_parameter(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			object v;
			// parameter is typed object, so any Lua value that checkType can convert to object is
			// accepted and stored.
			checkType(l,2,out v);
			self.parameter=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onClick(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onClick);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onClick(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			UIEventListener.VoidDelegate v;
			// The Lua function becomes a VoidDelegate and replaces, rather than joins, any handler
			// already in onClick.
			LuaDelegation.checkDelegate(l,2,out v);
			self.onClick=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onPress(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			pushValue(l,true);
			// Pushes the current onPress delegate, which may be null when nothing is assigned.
			pushValue(l,self.onPress);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onPress(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			UIEventListener.BoolDelegate v;
			// onPress needs a BoolDelegate, a different delegate type from onClick, so the Lua
			// function is converted to that type.
			LuaDelegation.checkDelegate(l,2,out v);
			self.onPress=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onDragOver(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDragOver);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onDragOver(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			UIEventListener.VoidDelegate v;
			LuaDelegation.checkDelegate(l,2,out v);
			// onDragOver and onDragOut share the VoidDelegate type with onClick, and each setter
			// overwrites its own field only.
			self.onDragOver=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onDragOut(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDragOut);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onDragOut(IntPtr l) {
		try {
			UIEventListener self=(UIEventListener)checkSelf(l);
			UIEventListener.VoidDelegate v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.onDragOut=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIEventListener");
		addMember(l,Get_s);
		addMember(l,"parameter",get_parameter,set_parameter,true);
		addMember(l,"onClick",get_onClick,set_onClick,true);
		addMember(l,"onPress",get_onPress,set_onPress,true);
		addMember(l,"onDragOver",get_onDragOver,set_onDragOver,true);
		addMember(l,"onDragOut",get_onDragOut,set_onDragOut,true);
		// MonoBehaviour is the parent type, so component members resolve on a listener returned by
		// Get_s.
		createTypeMetatable(l,null, typeof(UIEventListener),typeof(UnityEngine.MonoBehaviour));
	}
}
