/*
 * Exposes BattleV3.BattlePlayerToLua to Lua with only a constructor, and it registers no fields or
 * methods, so Lua can create and pass the object around but cannot read or change it.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_BattlePlayerToLua : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new BattleV3.BattlePlayerToLua();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"BattleV3.BattlePlayerToLua");
		createTypeMetatable(l,constructor, typeof(BattleV3.BattlePlayerToLua));
	}
}
