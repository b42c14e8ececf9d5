/*
 * Exposes BattleV3.Instruction, the type the Move, Idle, Dead, CastSkill and Damage bindings name
 * as their parent. It carries four shared properties: Tick (long), SelfID (int), SelfState
 * (FighterState enum) and Position (UnityEngine.Vector2). Because those bindings pass this type at
 * registration, Lua reads and writes these properties on any of them through this table.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_Instruction : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new BattleV3.Instruction();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Tick(IntPtr l) {
		try {
			BattleV3.Instruction self=(BattleV3.Instruction)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Tick);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Tick(IntPtr l) {
		try {
			BattleV3.Instruction self=(BattleV3.Instruction)checkSelf(l);
			long v;
			// Tick is converted to long, wider than the int used for SelfID, and the out type must
			// stay long to match the field.
			checkType(l,2,out v);
			self.Tick=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SelfID(IntPtr l) {
		try {
			BattleV3.Instruction self=(BattleV3.Instruction)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.SelfID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_SelfID(IntPtr l) {
		try {
			BattleV3.Instruction self=(BattleV3.Instruction)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.SelfID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SelfState(IntPtr l) {
		try {
			BattleV3.Instruction self=(BattleV3.Instruction)checkSelf(l);
			pushValue(l,true);
			// SelfState is pushed through pushEnum as its integer value, so Lua compares it
			// against the numbers in the BattleV3.FighterState table rather than against a name
			// string.
			pushEnum(l,(int)self.SelfState);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_SelfState(IntPtr l) {
		try {
			BattleV3.Instruction self=(BattleV3.Instruction)checkSelf(l);
			BattleV3.FighterState v;
			// checkEnum converts the Lua number in slot 2 back to FighterState, reversing the
			// pushEnum in the getter.
			checkEnum(l,2,out v);
			self.SelfState=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Position(IntPtr l) {
		try {
			BattleV3.Instruction self=(BattleV3.Instruction)checkSelf(l);
			pushValue(l,true);
			// Vector2 is a struct, so Lua receives a copy. Changing its x or y in Lua does not
			// move the instruction until set_Position assigns the vector back.
			pushValue(l,self.Position);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Position(IntPtr l) {
		try {
			BattleV3.Instruction self=(BattleV3.Instruction)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			self.Position=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"BattleV3.Instruction");
		addMember(l,"Tick",get_Tick,set_Tick,true);
		addMember(l,"SelfID",get_SelfID,set_SelfID,true);
		addMember(l,"SelfState",get_SelfState,set_SelfState,true);
		addMember(l,"Position",get_Position,set_Position,true);
		// No parent type is passed, because this is the type the other instruction bindings name
		// as their parent.
		createTypeMetatable(l,constructor, typeof(BattleV3.Instruction));
	}
}
