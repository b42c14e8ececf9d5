/*
 * Publishes MarchSubType to Lua as a table of names mapped to integers, so Lua code works with
 * plain numbers.
 */
using System;
using SLua;
using LuaInterface;
using proto_structs;
[UnityEngine.Scripting.Preserve]
public class Lua_proto_structs_MarchSubType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"MarchSubType");
		// The cast stores the enum's numeric value, and the string is the key Lua looks it up by.
		addMember(l,(int)MarchSubType.PVE_MARCH,"PVE_MARCH");
		addMember(l,(int)MarchSubType.PVP_MARCH,"PVP_MARCH");
		addMember(l,(int)MarchSubType.RES_GATHER_MARCH,"RES_GATHER_MARCH");
		addMember(l,(int)MarchSubType.RES_ATTACK_MARCH,"RES_ATTACK_MARCH");
		addMember(l,(int)MarchSubType.CITYWALL_TILE_ATTACK,"CITYWALL_TILE_ATTACK");
		addMember(l,(int)MarchSubType.CITYWALL_TILE_REINFORECE,"CITYWALL_TILE_REINFORECE");
		addMember(l,(int)MarchSubType.MASTER_MASS_MARCH,"MASTER_MASS_MARCH");
		addMember(l,(int)MarchSubType.SLAVE_MASS_MARCH,"SLAVE_MASS_MARCH");
		addMember(l,(int)MarchSubType.SUPER_PVE_MARCH,"SUPER_PVE_MARCH");
		// Pops the table getEnumTable left on the stack, so reg leaves the stack as it found it.
		LuaDLL.lua_pop(l, 1);
	}
}
