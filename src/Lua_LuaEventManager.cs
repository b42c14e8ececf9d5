/*
 * Lets Lua create LuaEventManager objects and call its two static methods, Post and Listen. Both
 * read an EventId enum from index 1; Post forwards any Lua value at index 2 as an object, while
 * Listen requires a string there.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_LuaEventManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new LuaEventManager();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Post_s(IntPtr l) {
		try {
			EventId a1;
			checkEnum(l,1,out a1);
			object a2;
			checkType(l,2,out a2);
			LuaEventManager.Post(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Listen_s(IntPtr l) {
		try {
			EventId a1;
			checkEnum(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			LuaEventManager.Listen(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"LuaEventManager");
		addMember(l,Post_s);
		addMember(l,Listen_s);
		createTypeMetatable(l,constructor, typeof(LuaEventManager));
	}
}
