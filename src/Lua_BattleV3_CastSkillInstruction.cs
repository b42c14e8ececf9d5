/*
 * Exposes BattleV3.CastSkillInstruction to Lua with a constructor and a read/write int TargetID
 * property. Registration names BattleV3.Instruction as the parent type, so Lua can also reach the
 * inherited Tick, SelfID, SelfState and Position properties through the same object.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_CastSkillInstruction : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new BattleV3.CastSkillInstruction();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TargetID(IntPtr l) {
		try {
			BattleV3.CastSkillInstruction self=(BattleV3.CastSkillInstruction)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TargetID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TargetID(IntPtr l) {
		try {
			BattleV3.CastSkillInstruction self=(BattleV3.CastSkillInstruction)checkSelf(l);
			int v;
			// TargetID is read from slot 2 as an int. A value that can't be converted throws and
			// leaves the old target in place.
			checkType(l,2,out v);
			self.TargetID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"BattleV3.CastSkillInstruction");
		addMember(l,"TargetID",get_TargetID,set_TargetID,true);
		createTypeMetatable(l,constructor, typeof(BattleV3.CastSkillInstruction),typeof(BattleV3.Instruction));
	}
}
