/*
 * Exposes UIProgressBar to Lua, including the static current field and the instance value,
 * foreground widget and change handlers. The wrappers follow the shared convention of pushing the
 * flag first and results after, with exceptions turned into Lua errors. reg chains the table to
 * the UIWidgetContainer binding.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIProgressBar : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_current(IntPtr l) {
		try {
			// current is static, so there is no checkSelf and the getter pushes the shared
			// UIProgressBar.current.
			pushValue(l,true);
			pushValue(l,UIProgressBar.current);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_current(IntPtr l) {
		try {
			UIProgressBar v;
			// The new value is still read from slot 2, the same slot the instance setters use.
			checkType(l,2,out v);
			UIProgressBar.current=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_foregroundWidget(IntPtr l) {
		try {
			UIProgressBar self=(UIProgressBar)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.foregroundWidget);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_foregroundWidget(IntPtr l) {
		try {
			UIProgressBar self=(UIProgressBar)checkSelf(l);
			UIWidget v;
			checkType(l,2,out v);
			self.foregroundWidget=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onChange(IntPtr l) {
		try {
			UIProgressBar self=(UIProgressBar)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onChange);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onChange(IntPtr l) {
		try {
			UIProgressBar self=(UIProgressBar)checkSelf(l);
			System.Collections.Generic.List<EventDelegate> v;
			checkType(l,2,out v);
			// The list converted from slot 2 replaces the whole onChange list rather than being
			// merged with the existing handlers.
			self.onChange=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_value(IntPtr l) {
		try {
			UIProgressBar self=(UIProgressBar)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.value);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_value(IntPtr l) {
		try {
			UIProgressBar self=(UIProgressBar)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.value=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIProgressBar");
		// The false flag goes with current, the one member here whose wrappers skip checkSelf and
		// use the static field.
		addMember(l,"current",get_current,set_current,false);
		addMember(l,"foregroundWidget",get_foregroundWidget,set_foregroundWidget,true);
		addMember(l,"onChange",get_onChange,set_onChange,true);
		addMember(l,"value",get_value,set_value,true);
		createTypeMetatable(l,null, typeof(UIProgressBar),typeof(UIWidgetContainer));
	}
}
