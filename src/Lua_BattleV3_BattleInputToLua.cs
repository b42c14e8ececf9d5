/*
 * Exposes BattleV3.BattleInputToLua to Lua under that same dotted name, with a constructor and a
 * read/write property for each of fifteen fields. Every callback works the same way: checkSelf
 * reads the target object from stack slot 1, a setter reads its new value from slot 2, true is
 * pushed as a success flag ahead of any result, and the return value counts how many values were
 * pushed. Any exception is caught and handed to error(l,e), so the failure reaches Lua as an error
 * instead of crossing the native boundary. reg must run against a Lua state to build the type
 * table before scripts can use the type.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Keeps Unity's managed code stripping from removing this class, whose callbacks are reached
/// through delegates registered in reg rather than through direct calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_BattleV3_BattleInputToLua : LuaObject {
	/// <summary>
	/// Runs when Lua constructs the type and reads no arguments from the stack. MonoPInvokeCallback
	/// lets this static method be handed to native Lua code in AOT builds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new BattleV3.BattleInputToLua();
			pushValue(l,true);
			pushValue(l,o);
			// The count must match the pushValue calls above: the flag plus the new object.
			// Returning fewer would drop the object.
			return 2;
		}
		catch(Exception e) {
			// error turns the exception into a Lua error, and its int result is passed straight
			// back as this callback's return count.
			return error(l,e);
		}
	}
	/// <summary>
	/// Getter: slot 1 must hold a BattleInputToLua object, or checkSelf and the cast throw into the
	/// catch below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Typ(IntPtr l) {
		try {
			// checkSelf reads stack slot 1, the object Lua indexed, so this callback serves only
			// instance property access.
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Typ);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Setter: Lua passes the object in slot 1 and the assigned value in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Typ(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			int v;
			// checkType converts slot 2 to int. If the value can't be converted, it throws, the
			// assignment below never runs and Typ keeps its old value.
			checkType(l,2,out v);
			self.Typ=v;
			pushValue(l,true);
			// Only the flag is returned, so an assignment gives Lua no value back.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The int is a value type, so Lua receives a copy, and changing it on the Lua side does
	/// nothing to the object until set_UnitQty runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UnitQty(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.UnitQty);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_UnitQty(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.UnitQty=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UnitLife(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.UnitLife);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_UnitLife(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			// UnitLife and the stats from Attack through Impale are converted as float, while Typ,
			// UnitQty, Load, PosInMarchTeam and UnitTypeIndex are converted as int. Changing a
			// field's C# type means changing the out variable here to match.
			float v;
			checkType(l,2,out v);
			self.UnitLife=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Attack(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Attack);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Attack(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Attack=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Defense(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Defense);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Defense(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Defense=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MoveSpeed(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MoveSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MoveSpeed(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.MoveSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AttackSpeed(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AttackSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AttackSpeed(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.AttackSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Range(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Range);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Range(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Range=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Hit(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Hit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Hit(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Hit=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Dodge(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Dodge);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Dodge(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Dodge=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Crit(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Crit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Crit(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Crit=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Impale(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Impale);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Impale(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Impale=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Load(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Load);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Load(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			// Load goes back to int conversion, and so do PosInMarchTeam and UnitTypeIndex below.
			int v;
			checkType(l,2,out v);
			self.Load=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PosInMarchTeam(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.PosInMarchTeam);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_PosInMarchTeam(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.PosInMarchTeam=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UnitTypeIndex(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.UnitTypeIndex);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_UnitTypeIndex(IntPtr l) {
		try {
			BattleV3.BattleInputToLua self=(BattleV3.BattleInputToLua)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.UnitTypeIndex=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Builds the Lua type table. getTypeTable opens the table named after the C# type, each
	/// addMember attaches a getter/setter pair under a Lua-visible name, and createTypeMetatable
	/// closes it with the constructor. Members must be added between those two calls.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"BattleV3.BattleInputToLua");
		// The closing true marks each entry as an instance member, so Lua reads it from an object
		// rather than from the type table.
		addMember(l,"Typ",get_Typ,set_Typ,true);
		addMember(l,"UnitQty",get_UnitQty,set_UnitQty,true);
		addMember(l,"UnitLife",get_UnitLife,set_UnitLife,true);
		addMember(l,"Attack",get_Attack,set_Attack,true);
		addMember(l,"Defense",get_Defense,set_Defense,true);
		addMember(l,"MoveSpeed",get_MoveSpeed,set_MoveSpeed,true);
		addMember(l,"AttackSpeed",get_AttackSpeed,set_AttackSpeed,true);
		addMember(l,"Range",get_Range,set_Range,true);
		addMember(l,"Hit",get_Hit,set_Hit,true);
		addMember(l,"Dodge",get_Dodge,set_Dodge,true);
		addMember(l,"Crit",get_Crit,set_Crit,true);
		addMember(l,"Impale",get_Impale,set_Impale,true);
		// The quoted string is the name Lua scripts use, not the callback name. Renaming it breaks
		// every script that reads or writes that field.
		addMember(l,"Load",get_Load,set_Load,true);
		addMember(l,"PosInMarchTeam",get_PosInMarchTeam,set_PosInMarchTeam,true);
		addMember(l,"UnitTypeIndex",get_UnitTypeIndex,set_UnitTypeIndex,true);
		// No parent type is passed here, unlike the instruction bindings, which name
		// BattleV3.Instruction.
		createTypeMetatable(l,constructor, typeof(BattleV3.BattleInputToLua));
	}
}
