/*
 * Exposes UIButtonColor's tween target and its four state colours to Lua as read-write instance
 * properties. Each getter checks the component at stack index 1, pushes true and the value, and
 * returns 2. Each setter reads a value from index 2, assigns it and returns only the true flag.
 * reg registers all five under the UIButtonColor type table and chains the metatable to
 * UIWidgetContainer, so UIButton, which names this type as its parent, inherits these properties
 * in Lua.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIButtonColor : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_tweenTarget(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.tweenTarget);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_tweenTarget(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			UnityEngine.GameObject v;
			// The GameObject read here replaces tweenTarget directly, and this wrapper does no
			// checking of its own.
			checkType(l,2,out v);
			self.tweenTarget=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_hover(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.hover);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_hover(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			UnityEngine.Color v;
			// Colours come in as UnityEngine.Color from index 2; pressed, disabledColor and
			// defaultColor repeat this same pattern.
			checkType(l,2,out v);
			self.hover=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_pressed(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.pressed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_pressed(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.pressed=v;
			// Assignment happens only after checkType returns, so a failed read leaves pressed
			// untouched and goes to the catch.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_disabledColor(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.disabledColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_disabledColor(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.disabledColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_defaultColor(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.defaultColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_defaultColor(IntPtr l) {
		try {
			UIButtonColor self=(UIButtonColor)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.defaultColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIButtonColor");
		// The true flag marks each property as instance, so every accessor expects the component
		// at stack index 1.
		addMember(l,"tweenTarget",get_tweenTarget,set_tweenTarget,true);
		addMember(l,"hover",get_hover,set_hover,true);
		addMember(l,"pressed",get_pressed,set_pressed,true);
		addMember(l,"disabledColor",get_disabledColor,set_disabledColor,true);
		addMember(l,"defaultColor",get_defaultColor,set_defaultColor,true);
		createTypeMetatable(l,null, typeof(UIButtonColor),typeof(UIWidgetContainer));
	}
}
