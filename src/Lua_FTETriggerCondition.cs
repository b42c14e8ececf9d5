/*
 * Exposes the static members of FTETriggerCondition to Lua through SLua. Each callback reads its
 * arguments from the Lua stack, calls the matching C# member, and pushes a true status followed by
 * any result. Exceptions go to error(l,e) instead of escaping into native code. reg builds the
 * FTETriggerCondition type table from these callbacks and must run on a Lua state before scripts
 * can reach any of them.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_FTETriggerCondition : LuaObject {
	/// <summary>
	/// Holds no state; all work is done by the static callbacks and reg.
	/// </summary>
	public Lua_FTETriggerCondition() {}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			FTETriggerCondition o;
			o=new FTETriggerCondition();
			// The leading true counts toward the return value, so the caller gets the status first
			// and the new object second, which is why this returns 2.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckForTriggerFTE_s(IntPtr l) {
		try {
			TriggerFTE tg;
			// Static calls carry no self, so the enum argument sits at stack index 1.
			checkEnum(l,1,out tg);
			FTETriggerCondition.CheckForTriggerFTE(tg);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartTriggerFTEWithoutCheck_s(IntPtr l) {
		try {
			TriggerFTE tg;
			checkEnum(l,1,out tg);
			FTETriggerCondition.StartTriggerFTEWithoutCheck(tg);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckForLevelUnlockFTE_s(IntPtr l) {
		try {
			FTETriggerCondition.CheckForLevelUnlockFTE();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckForGameLevelUnlockFTE_s(IntPtr l) {
		try {
			bool arg0;
			checkType(l,1,out arg0);
			var ret=FTETriggerCondition.CheckForGameLevelUnlockFTE(arg0);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCurrentGameLevelUnlockFTE_s(IntPtr l) {
		try {
			var ret=FTETriggerCondition.GetCurrentGameLevelUnlockFTE();
			pushValue(l,true);
			// The enum result is pushed as its integer value, so Lua receives a number rather than
			// a name.
			pushEnum(l,(int)ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartPreparedFTE_s(IntPtr l) {
		try {
			TriggerFTE tg;
			checkEnum(l,1,out tg);
			FTETriggerCondition.StartPreparedFTE(tg);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isLevelUp(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,FTETriggerCondition.isLevelUp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isLevelUp(IntPtr l) {
		try {
			bool v;
			// Setters read the new value from index 2 because index 1 holds the table or object
			// being assigned to.
			checkType(l,2,out v);
			FTETriggerCondition.isLevelUp=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_prepareToDoFTE(IntPtr l) {
		try {
			pushValue(l,true);
			pushEnum(l,(int)FTETriggerCondition.prepareToDoFTE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_prepareToDoFTE(IntPtr l) {
		try {
			TriggerFTE v;
			checkEnum(l,2,out v);
			FTETriggerCondition.prepareToDoFTE=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"FTETriggerCondition");
		addMember(l,CheckForTriggerFTE_s);
		addMember(l,StartTriggerFTEWithoutCheck_s);
		addMember(l,CheckForLevelUnlockFTE_s);
		addMember(l,CheckForGameLevelUnlockFTE_s);
		addMember(l,GetCurrentGameLevelUnlockFTE_s);
		addMember(l,StartPreparedFTE_s);
		// The final false registers these as static properties of the type table rather than
		// per-instance ones, matching the static fields they wrap.
		addMember(l,"isLevelUp",get_isLevelUp,set_isLevelUp,false);
		addMember(l,"prepareToDoFTE",get_prepareToDoFTE,set_prepareToDoFTE,false);
		// Runs after every addMember so the members above are already in the table when the
		// metatable is created, with constructor attached as the creation callback.
		createTypeMetatable(l,constructor, typeof(FTETriggerCondition));
	}
}
