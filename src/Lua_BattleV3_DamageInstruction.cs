/*
 * Exposes BattleV3.DamageInstruction to Lua with a constructor, an int CasterID and a
 * TargetDeltaAttr that holds a BattleV3.SkillContext object, layered over the members inherited
 * from BattleV3.Instruction. Lua can read the context back, work with it through the SkillContext
 * binding, or replace it with one built on the Lua side.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_DamageInstruction : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new BattleV3.DamageInstruction();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CasterID(IntPtr l) {
		try {
			BattleV3.DamageInstruction self=(BattleV3.DamageInstruction)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CasterID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_CasterID(IntPtr l) {
		try {
			BattleV3.DamageInstruction self=(BattleV3.DamageInstruction)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.CasterID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TargetDeltaAttr(IntPtr l) {
		try {
			BattleV3.DamageInstruction self=(BattleV3.DamageInstruction)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TargetDeltaAttr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TargetDeltaAttr(IntPtr l) {
		try {
			BattleV3.DamageInstruction self=(BattleV3.DamageInstruction)checkSelf(l);
			BattleV3.SkillContext v;
			// checkType expects a SkillContext in slot 2. If the value can't be converted to that
			// type, it throws and TargetDeltaAttr stays as it was.
			checkType(l,2,out v);
			self.TargetDeltaAttr=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"BattleV3.DamageInstruction");
		addMember(l,"CasterID",get_CasterID,set_CasterID,true);
		addMember(l,"TargetDeltaAttr",get_TargetDeltaAttr,set_TargetDeltaAttr,true);
		// The second type argument links this type to the registered BattleV3.Instruction table,
		// which is where Tick and the other shared members come from.
		createTypeMetatable(l,constructor, typeof(BattleV3.DamageInstruction),typeof(BattleV3.Instruction));
	}
}
