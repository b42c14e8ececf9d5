/*
 * Exposes LuaResMananger to Lua. reg builds its type table, adds the static LoadPrefab_s entry and
 * links the constructor. Each wrapper pushes true as a success flag before its result, and any
 * exception it throws is passed to error instead.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_LuaResMananger : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new LuaResMananger();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadPrefab_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=LuaResMananger.LoadPrefab(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"LuaResMananger");
		addMember(l,LoadPrefab_s);
		createTypeMetatable(l,constructor, typeof(LuaResMananger));
	}
}
