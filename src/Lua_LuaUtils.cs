/*
 * Binds the static helpers of LuaUtils into Lua. Every wrapper follows one shape: it reads
 * arguments with checkType from stack slot 1 upward, calls the matching static method, pushes true
 * as a success flag, pushes the result if there is one, and returns how many values it pushed. So
 * void methods return 1 and value-returning methods return 2. Any exception thrown while reading
 * arguments or running the call is caught and passed to error, and error's return count replaces
 * the normal one. reg has to run on a live state before Lua code can reach any of these entries.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// The Preserve attribute keeps Unity's code stripping from removing this class, even though its
/// methods are reached through delegates handed to addMember in reg.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_LuaUtils : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback marks this static method as callable from native Lua as a LuaCSFunction,
	/// which ahead-of-time builds require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Constructing LuaUtils from Lua yields an instance, yet every member registered in
			// reg is static and is called on the type table.
			var o=new LuaUtils();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsNull_s(IntPtr l) {
		try {
			UnityEngine.Object a1;
			// Static wrappers start reading at slot 1 because there is no self argument, so a Lua
			// call LuaUtils.IsNull(obj) puts obj in slot 1.
			checkType(l,1,out a1);
			var ret=LuaUtils.IsNull(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenGameLevelSquadInfo_s(IntPtr l) {
		try {
			LuaUtils.OpenGameLevelSquadInfo();
			// Only the success flag is pushed, so Lua gets a single value back from this void
			// call.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetComponent_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			// Arguments are read in slot order: the GameObject from slot 1, then the string from
			// slot 2. This matches the order Lua passes them.
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			var ret=LuaUtils.GetComponent(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTournaments_s(IntPtr l) {
		try {
			var ret=LuaUtils.GetTournaments();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowTournament_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			LuaUtils.ShowTournament(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetDailyActivity_s(IntPtr l) {
		try {
			var ret=LuaUtils.GetDailyActivity();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestDailyActivity_s(IntPtr l) {
		try {
			LuaUtils.RequestDailyActivity();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetActivityQuests_s(IntPtr l) {
		try {
			var ret=LuaUtils.GetActivityQuests();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetKingdomQuests_s(IntPtr l) {
		try {
			var ret=LuaUtils.GetKingdomQuests();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetKingdomStars_s(IntPtr l) {
		try {
			var ret=LuaUtils.GetKingdomStars();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RefreshKingdomQuests_s(IntPtr l) {
		try {
			LuaUtils.RefreshKingdomQuests();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenCampWar_s(IntPtr l) {
		try {
			LuaUtils.OpenCampWar();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PostFortuneWheelData_s(IntPtr l) {
		try {
			bool a1;
			// PostFortuneWheelData reads three slots in a fixed order (a bool, a string, then a
			// bool), so a Lua call must pass its arguments in that order.
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			LuaUtils.PostFortuneWheelData(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlot_s(IntPtr l) {
		try {
			var ret=LuaUtils.GetPlot();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartPlotConversation_s(IntPtr l) {
		try {
			int a1;
			// StartPlotConversation takes two ints from slots 1 and 2. GetPlotQuests_s and
			// ClaimPlotRewards_s each take one int from slot 1.
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			LuaUtils.StartPlotConversation(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlotQuests_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			var ret=LuaUtils.GetPlotQuests(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClaimPlotRewards_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			LuaUtils.ClaimPlotRewards(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCapitalWarProxy_s(IntPtr l) {
		try {
			var ret=LuaUtils.GetCapitalWarProxy();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TimeLeft_s(IntPtr l) {
		try {
			long a1;
			// TimeLeft takes a long from slot 1, and its result is the second value pushed, after
			// the success flag.
			checkType(l,1,out a1);
			var ret=LuaUtils.TimeLeft(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// reg opens the LuaUtils type table, adds every static wrapper, and then closes the table with
	/// createTypeMetatable. A wrapper left out of this list is not reachable through this table.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"LuaUtils");
		addMember(l,IsNull_s);
		addMember(l,OpenGameLevelSquadInfo_s);
		addMember(l,GetComponent_s);
		addMember(l,GetTournaments_s);
		addMember(l,ShowTournament_s);
		addMember(l,GetDailyActivity_s);
		addMember(l,RequestDailyActivity_s);
		addMember(l,GetActivityQuests_s);
		addMember(l,GetKingdomQuests_s);
		addMember(l,GetKingdomStars_s);
		addMember(l,RefreshKingdomQuests_s);
		addMember(l,OpenCampWar_s);
		addMember(l,PostFortuneWheelData_s);
		addMember(l,GetPlot_s);
		// The registration order here differs from the declaration order. addMember takes each
		// entry's name from the wrapper method itself, so the order has no effect on lookup.
		addMember(l,GetPlotQuests_s);
		addMember(l,StartPlotConversation_s);
		addMember(l,ClaimPlotRewards_s);
		addMember(l,GetCapitalWarProxy_s);
		addMember(l,TimeLeft_s);
		createTypeMetatable(l,constructor, typeof(LuaUtils));
	}
}
