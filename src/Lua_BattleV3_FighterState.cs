/*
 * Publishes the BattleV3.FighterState enum to Lua as a table mapping each name to its integer.
 * Instruction.SelfState is pushed to Lua as one of these integers and is set from them.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_FighterState : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"BattleV3.FighterState");
		addMember(l,(int)BattleV3.FighterState.Idle,"Idle");
		addMember(l,(int)BattleV3.FighterState.Moving,"Moving");
		addMember(l,(int)BattleV3.FighterState.CastSkill,"CastSkill");
		addMember(l,(int)BattleV3.FighterState.Retreating,"Retreating");
		addMember(l,(int)BattleV3.FighterState.WinCheer,"WinCheer");
		addMember(l,(int)BattleV3.FighterState.Dead,"Dead");
		addMember(l,(int)BattleV3.FighterState.WarStartCheer,"WarStartCheer");
		addMember(l,(int)BattleV3.FighterState.None,"None");
		addMember(l,(int)BattleV3.FighterState.Prepare,"Prepare");
		addMember(l,(int)BattleV3.FighterState.Standby,"Standby");
		addMember(l,(int)BattleV3.FighterState.Turn,"Turn");
		// Removes the table that getEnumTable pushed. Without this, each registration would leave
		// an extra value on the Lua stack.
		LuaDLL.lua_pop(l, 1);
	}
}
