/*
 * Exposes BattleV3.FighterAttr to Lua through methods rather than properties. Get and Set address
 * one attribute at a time, chosen by a BattleV3.FighterAttrType value. Modify hands another
 * FighterAttr to the object's own Modify. Clone and Format push back whatever the object returns.
 * Each method takes self from slot 1 and any further arguments from slot 2 onward.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_FighterAttr : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new BattleV3.FighterAttr();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Get(IntPtr l) {
		try {
			BattleV3.FighterAttr self=(BattleV3.FighterAttr)checkSelf(l);
			BattleV3.FighterAttrType a1;
			// checkEnum turns the Lua number in slot 2 into a FighterAttrType. Lua gets these
			// numbers from the FighterAttrType table, e.g. FighterAttrType.Attack.
			checkEnum(l,2,out a1);
			var ret=self.Get(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Set(IntPtr l) {
		try {
			BattleV3.FighterAttr self=(BattleV3.FighterAttr)checkSelf(l);
			BattleV3.FighterAttrType a1;
			checkEnum(l,2,out a1);
			float a2;
			// Set reads two arguments after self: the enum in slot 2 and the float value in slot
			// 3.
			checkType(l,3,out a2);
			self.Set(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Modify(IntPtr l) {
		try {
			BattleV3.FighterAttr self=(BattleV3.FighterAttr)checkSelf(l);
			BattleV3.FighterAttr a1;
			// Slot 2 must hold a second FighterAttr. Self, in slot 1, is the object whose Modify
			// runs.
			checkType(l,2,out a1);
			self.Modify(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Clone(IntPtr l) {
		try {
			BattleV3.FighterAttr self=(BattleV3.FighterAttr)checkSelf(l);
			var ret=self.Clone();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Format(IntPtr l) {
		try {
			BattleV3.FighterAttr self=(BattleV3.FighterAttr)checkSelf(l);
			var ret=self.Format();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"BattleV3.FighterAttr");
		// addMember without a name registers each callback under its method name. Because none
		// ends in _s, they become instance methods, called from Lua as attr:Get(...).
		addMember(l,Get);
		addMember(l,Set);
		addMember(l,Modify);
		addMember(l,Clone);
		addMember(l,Format);
		createTypeMetatable(l,constructor, typeof(BattleV3.FighterAttr));
	}
}
