/*
 * Publishes the DropItemVO.DropType values to Lua as a table mapping each member name to its C#
 * integer value, which the DropItemVO constructor and mDropType setter accept through checkEnum.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_DropItemVO_DropType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"DropItemVO.DropType");
		addMember(l,(int)DropItemVO.DropType.ITEM,"ITEM");
		addMember(l,(int)DropItemVO.DropType.GENERAL,"GENERAL");
		addMember(l,(int)DropItemVO.DropType.FRAGMENT,"FRAGMENT");
		addMember(l,(int)DropItemVO.DropType.RESOURCE,"RESOURCE");
		addMember(l,(int)DropItemVO.DropType.GENERAL_EXP,"GENERAL_EXP");
		addMember(l,(int)DropItemVO.DropType.GENERAL_EXPLOIT,"GENERAL_EXPLOIT");
		addMember(l,(int)DropItemVO.DropType.GENERAL_SOUL,"GENERAL_SOUL");
		addMember(l,(int)DropItemVO.DropType.VIP_EXP,"VIP_EXP");
		addMember(l,(int)DropItemVO.DropType.ALLIANCE_CONTRIBUTION,"ALLIANCE_CONTRIBUTION");
		addMember(l,(int)DropItemVO.DropType.EQUIPMENT,"EQUIPMENT");
		addMember(l,(int)DropItemVO.DropType.EQUIPMENT_FRAGMENT,"EQUIPMENT_FRAGMENT");
		addMember(l,(int)DropItemVO.DropType.ARENA_SCORE,"ARENA_SCORE");
		// Pops the table pushed by getEnumTable so registration leaves the Lua stack as it found
		// it.
		LuaDLL.lua_pop(l, 1);
	}
}
