/*
 * Publishes MarchType to Lua in the same way. getEnumTable opens a table, each addMember stores
 * one member name with its integer value, and a final pop removes the table from the stack.
 */
using System;
using SLua;
using LuaInterface;
using proto_structs;
[UnityEngine.Scripting.Preserve]
public class Lua_proto_structs_MarchType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"MarchType");
		// Lua sees only these numbers, so a march type arriving from C# compares against the
		// entries as an integer.
		addMember(l,(int)MarchType.ATTACK_MARCH,"ATTACK_MARCH");
		addMember(l,(int)MarchType.SPY_MARCH,"SPY_MARCH");
		addMember(l,(int)MarchType.MINING_MARCH,"MINING_MARCH");
		addMember(l,(int)MarchType.TRANSPORT_MARCH,"TRANSPORT_MARCH");
		addMember(l,(int)MarchType.REINFORCE_MARCH,"REINFORCE_MARCH");
		addMember(l,(int)MarchType.CITYWALL_TILE_MARCH,"CITYWALL_TILE_MARCH");
		addMember(l,(int)MarchType.CITYWALL_BUFF_MARCH,"CITYWALL_BUFF_MARCH");
		addMember(l,(int)MarchType.FRONTIER_FORTRESS_MARCH,"FRONTIER_FORTRESS_MARCH");
		addMember(l,(int)MarchType.BOSS_SUMMON_MARCH,"BOSS_SUMMON_MARCH");
		addMember(l,(int)MarchType.TREASURE_MARCH,"TREASURE_MARCH");
		addMember(l,(int)MarchType.ALLIANCE_TERRITORY_MARCH,"ALLIANCE_TERRITORY_MARCH");
		addMember(l,(int)MarchType.ALLIANCE_TERRITORY_TRANS_TROOP_MARCH,"ALLIANCE_TERRITORY_TRANS_TROOP_MARCH");
		addMember(l,(int)MarchType.PVE_BOSS,"PVE_BOSS");
		addMember(l,(int)MarchType.CAPITAL_MARCH,"CAPITAL_MARCH");
		addMember(l,(int)MarchType.CITY_WAR_MARCH,"CITY_WAR_MARCH");
		// Without this pop the enum table would stay on the Lua stack after reg returns.
		LuaDLL.lua_pop(l, 1);
	}
}
