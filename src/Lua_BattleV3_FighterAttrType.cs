/*
 * Publishes the BattleV3.FighterAttrType enum to Lua as a table mapping each name to its integer
 * value. These are the values the FighterAttr Get and Set bindings accept through checkEnum.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_FighterAttrType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"BattleV3.FighterAttrType");
		addMember(l,(int)BattleV3.FighterAttrType.Life,"Life");
		addMember(l,(int)BattleV3.FighterAttrType.Attack,"Attack");
		addMember(l,(int)BattleV3.FighterAttrType.Defense,"Defense");
		addMember(l,(int)BattleV3.FighterAttrType.AttackSpeed,"AttackSpeed");
		addMember(l,(int)BattleV3.FighterAttrType.MoveSpeed,"MoveSpeed");
		addMember(l,(int)BattleV3.FighterAttrType.Range,"Range");
		addMember(l,(int)BattleV3.FighterAttrType.Hit,"Hit");
		addMember(l,(int)BattleV3.FighterAttrType.Dodge,"Dodge");
		addMember(l,(int)BattleV3.FighterAttrType.Crit,"Crit");
		addMember(l,(int)BattleV3.FighterAttrType.Impale,"Impale");
		// Pops the enum table that getEnumTable left on the stack, which keeps the stack balanced
		// for the next registration.
		LuaDLL.lua_pop(l, 1);
	}
}
