/*
 * Exposes BattleV3.SkillContext to Lua with a constructor and three read/write properties: Attr,
 * which holds a FighterAttr object, and the IsHit and IsCritical booleans. DamageInstruction
 * carries one of these as TargetDeltaAttr, so Lua can inspect or build such a context and work on
 * its attributes through FighterAttr's Get and Set methods.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_SkillContext : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new BattleV3.SkillContext();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Attr(IntPtr l) {
		try {
			BattleV3.SkillContext self=(BattleV3.SkillContext)checkSelf(l);
			pushValue(l,true);
			// Attr is pushed as a FighterAttr object, so Lua can call Get, Set, Modify, Clone and
			// Format on the result.
			pushValue(l,self.Attr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Attr(IntPtr l) {
		try {
			BattleV3.SkillContext self=(BattleV3.SkillContext)checkSelf(l);
			BattleV3.FighterAttr v;
			// Slot 2 is converted to FighterAttr. If the value can't be converted, it throws and
			// Attr keeps its previous value.
			checkType(l,2,out v);
			self.Attr=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsHit(IntPtr l) {
		try {
			BattleV3.SkillContext self=(BattleV3.SkillContext)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsHit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsHit(IntPtr l) {
		try {
			BattleV3.SkillContext self=(BattleV3.SkillContext)checkSelf(l);
			bool v;
			// Slot 2 is read as a bool, and the IsCritical setter below does the same.
			checkType(l,2,out v);
			self.IsHit=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsCritical(IntPtr l) {
		try {
			BattleV3.SkillContext self=(BattleV3.SkillContext)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsCritical);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsCritical(IntPtr l) {
		try {
			BattleV3.SkillContext self=(BattleV3.SkillContext)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.IsCritical=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"BattleV3.SkillContext");
		addMember(l,"Attr",get_Attr,set_Attr,true);
		addMember(l,"IsHit",get_IsHit,set_IsHit,true);
		addMember(l,"IsCritical",get_IsCritical,set_IsCritical,true);
		createTypeMetatable(l,constructor, typeof(BattleV3.SkillContext));
	}
}
