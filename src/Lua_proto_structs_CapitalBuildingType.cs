/*
 * Publishes CapitalBuildingType to Lua as a table mapping each name to its integer value, then
 * pops that table.
 */
using System;
using SLua;
using LuaInterface;
using proto_structs;
[UnityEngine.Scripting.Preserve]
public class Lua_proto_structs_CapitalBuildingType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"CapitalBuildingType");
		addMember(l,(int)CapitalBuildingType.MAIN,"MAIN");
		addMember(l,(int)CapitalBuildingType.FORTRESS,"FORTRESS");
		LuaDLL.lua_pop(l, 1);
	}
}
