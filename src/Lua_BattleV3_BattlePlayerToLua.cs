using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_BattlePlayerToLua : LuaObject {
	static public void reg(IntPtr l) {
		// No caller names a member of this type yet; its members are bound once it has them.
		getTypeTable(l,"BattleV3.BattlePlayerToLua");
		createTypeMetatable(l,null, typeof(BattleV3.BattlePlayerToLua));
	}
}
