using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_LuaUtils : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new LuaUtils();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsNull_s(IntPtr l) {
		try {
			UnityEngine.Object a1;
			checkType(l,1,out a1);
			var ret=LuaUtils.IsNull(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenGameLevelSquadInfo_s(IntPtr l) {
		try {
			LuaUtils.OpenGameLevelSquadInfo();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"LuaUtils");
		addMember(l,IsNull_s);
		addMember(l,OpenGameLevelSquadInfo_s);
		createTypeMetatable(l,constructor, typeof(LuaUtils));
	}
}
