/*
 * Exposes the static DI18n class to Lua as six table functions. Each one reads its arguments from
 * stack slot 1 onward, with no self, and pushes DI18n's result after the success flag.
 * Registration passes null as the constructor, so Lua uses the functions on the DI18n table and
 * cannot create an instance.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_DI18n : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadOperationLocale_s(IntPtr l) {
		try {
			DI18n.LoadOperationLocale();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Load_s(IntPtr l) {
		try {
			proto_structs.Locale a1;
			// The locale arrives from Lua as an integer, and checkEnum turns it into
			// proto_structs.Locale.
			checkEnum(l,1,out a1);
			DI18n.Load(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Clear_s(IntPtr l) {
		try {
			DI18n.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int T_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			System.Collections.Generic.Dictionary<string, object> a2;
			// Slot 2 is converted to Dictionary<string, object>. A value that can't be converted
			// throws before T runs.
			checkType(l,2,out a2);
			var ret=DI18n.T(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Lookup_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			string a2;
			// The out parameter takes no Lua argument. Its value is pushed as a third value after
			// the flag and Lookup's return value, so Lua receives two results.
			var ret=DI18n.Lookup(a1,out a2);
			pushValue(l,true);
			pushValue(l,ret);
			pushValue(l,a2);
			return 3;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCachedReplaceDic_s(IntPtr l) {
		try {
			var ret=DI18n.GetCachedReplaceDic();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"DI18n");
		// The _s suffix marks each function as static, and SLua strips it on registration, so Lua
		// calls DI18n.Load rather than DI18n.Load_s.
		addMember(l,LoadOperationLocale_s);
		addMember(l,Load_s);
		addMember(l,Clear_s);
		addMember(l,T_s);
		addMember(l,Lookup_s);
		addMember(l,GetCachedReplaceDic_s);
		createTypeMetatable(l,null, typeof(DI18n));
	}
}
