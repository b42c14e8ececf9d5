/*
 * Lets Lua drive UIButton. SetAllStateColor passes a Color through, the static current is read and
 * written without any instance, and onClick, title and isEnabled are instance properties. Every
 * function returns a leading true then any result, and exceptions are caught and handed to error,
 * so none unwind into the native Lua call. The metatable's parent is UIButtonColor, so the colour
 * properties bound there are also reachable on a button.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIButton : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAllStateColor(IntPtr l) {
		try {
			UIButton self=(UIButton)checkSelf(l);
			UnityEngine.Color a1;
			checkType(l,2,out a1);
			self.SetAllStateColor(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_current(IntPtr l) {
		try {
			// No checkSelf here: current is static, so the call needs no component on the stack.
			pushValue(l,true);
			pushValue(l,UIButton.current);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_current(IntPtr l) {
		try {
			UIButton v;
			// The new value is read from index 2, like the instance setters; index 1 is not used.
			checkType(l,2,out v);
			UIButton.current=v;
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
			UIButton self=(UIButton)checkSelf(l);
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
			UIButton self=(UIButton)checkSelf(l);
			System.Collections.Generic.List<EventDelegate> v;
			// checkType converts the Lua value to a List of EventDelegate, and that list replaces
			// onClick as a whole rather than adding to it.
			checkType(l,2,out v);
			self.onClick=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_title(IntPtr l) {
		try {
			UIButton self=(UIButton)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.title);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_title(IntPtr l) {
		try {
			UIButton self=(UIButton)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.title=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isEnabled(IntPtr l) {
		try {
			UIButton self=(UIButton)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isEnabled);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isEnabled(IntPtr l) {
		try {
			UIButton self=(UIButton)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.isEnabled=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIButton");
		addMember(l,SetAllStateColor);
		// false registers current as static, matching get_current and set_current, which never
		// call checkSelf.
		addMember(l,"current",get_current,set_current,false);
		addMember(l,"onClick",get_onClick,set_onClick,true);
		addMember(l,"title",get_title,set_title,true);
		addMember(l,"isEnabled",get_isEnabled,set_isEnabled,true);
		// Because the parent is UIButtonColor, that type's bindings must exist for its members to
		// resolve on a button.
		createTypeMetatable(l,null, typeof(UIButton),typeof(UIButtonColor));
	}
}
