/*
 * Binds TweenScale to Lua in the same way as the other tween wrappers. A static Begin wrapper
 * takes a GameObject, a float and a Vector3. The from, to and value fields are read-write Vector3
 * properties. Each call pushes true first and returns the count of values pushed. Exceptions go
 * through error, no constructor is registered, and UITweener is the declared base type.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_TweenScale : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Begin_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			float a2;
			checkType(l,2,out a2);
			UnityEngine.Vector3 a3;
			checkType(l,3,out a3);
			var ret=TweenScale.Begin(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_from(IntPtr l) {
		try {
			TweenScale self=(TweenScale)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.from);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_from(IntPtr l) {
		try {
			TweenScale self=(TweenScale)checkSelf(l);
			UnityEngine.Vector3 v;
			// The new scale vector comes from position 2 because position 1 is the TweenScale
			// itself.
			checkType(l,2,out v);
			self.from=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_to(IntPtr l) {
		try {
			TweenScale self=(TweenScale)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.to);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_to(IntPtr l) {
		try {
			TweenScale self=(TweenScale)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.to=v;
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
			TweenScale self=(TweenScale)checkSelf(l);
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
			TweenScale self=(TweenScale)checkSelf(l);
			UnityEngine.Vector3 v;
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
		getTypeTable(l,"TweenScale");
		addMember(l,Begin_s);
		addMember(l,"from",get_from,set_from,true);
		addMember(l,"to",get_to,set_to,true);
		addMember(l,"value",get_value,set_value,true);
		// createTypeMetatable finishes the TweenScale type table only after Begin_s and all three
		// properties have been added to it.
		createTypeMetatable(l,null, typeof(TweenScale),typeof(UITweener));
	}
}
