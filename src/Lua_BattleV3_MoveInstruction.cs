/*
 * Exposes BattleV3.MoveInstruction to Lua with only a constructor, and every member Lua can use on
 * it comes from the BattleV3.Instruction parent named at registration.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_MoveInstruction : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new BattleV3.MoveInstruction();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"BattleV3.MoveInstruction");
		createTypeMetatable(l,constructor, typeof(BattleV3.MoveInstruction),typeof(BattleV3.Instruction));
	}
}
