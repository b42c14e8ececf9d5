/*
 * Binds UIToggle for Lua: a static lookup by group, the shared static current toggle, and
 * per-instance group, start state, change listeners and value. Every callback returns the number
 * of Lua values it pushed, with true pushed first on success. Anything thrown inside its try block
 * is handed to error(l,e). reg attaches all of these to the UIToggle type table.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIToggle : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetActiveToggle_s(IntPtr l) {
		try {
			int a1;
			// This is a static call, so the group number is read from slot 1 and there is no self
			// to check.
			checkType(l,1,out a1);
			var ret=UIToggle.GetActiveToggle(a1);
			pushValue(l,true);
			// Two values come back: the success flag, then the toggle found for that group.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_current(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UIToggle.current);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_current(IntPtr l) {
		try {
			UIToggle v;
			// The new value is read from slot 2 even though no instance is checked, which keeps
			// the same slot layout as the instance setters.
			checkType(l,2,out v);
			UIToggle.current=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_group(IntPtr l) {
		try {
			UIToggle self=(UIToggle)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.group);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_group(IntPtr l) {
		try {
			UIToggle self=(UIToggle)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.group=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_startsActive(IntPtr l) {
		try {
			UIToggle self=(UIToggle)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.startsActive);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_startsActive(IntPtr l) {
		try {
			UIToggle self=(UIToggle)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.startsActive=v;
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
			UIToggle self=(UIToggle)checkSelf(l);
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
			UIToggle self=(UIToggle)checkSelf(l);
			System.Collections.Generic.List<EventDelegate> v;
			// The list passed from Lua replaces onChange as a whole; it is assigned, not merged
			// with the listeners already there.
			checkType(l,2,out v);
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
			UIToggle self=(UIToggle)checkSelf(l);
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
			UIToggle self=(UIToggle)checkSelf(l);
			bool v;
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
		getTypeTable(l,"UIToggle");
		addMember(l,GetActiveToggle_s);
		// The last flag is false here because current is static, and true for the instance members
		// that follow.
		addMember(l,"current",get_current,set_current,false);
		addMember(l,"group",get_group,set_group,true);
		addMember(l,"startsActive",get_startsActive,set_startsActive,true);
		addMember(l,"onChange",get_onChange,set_onChange,true);
		addMember(l,"value",get_value,set_value,true);
		// UIWidgetContainer is named as the parent type when the metatable is built.
		createTypeMetatable(l,null, typeof(UIToggle),typeof(UIWidgetContainer));
	}
}
