/// <summary>
/// Exposes CapitalWarProxy to Lua scripts through SLua. Each static wrapper is an entry point that
/// native Lua code can call. It takes the Lua state pointer and, for instance members, reads the
/// target object from stack slot 1. It then converts the following slots to C# arguments, calls the
/// matching CapitalWarProxy member, and pushes a true success flag followed by any result. The
/// returned integer tells Lua how many values were pushed, and every exception is caught and passed
/// to SLua.LuaObject.error so it does not unwind through the native caller. reg must run against a
/// Lua state before scripts can use the type: it fills the CapitalWarProxy type table with the
/// wrappers and property accessors, then builds its metatable with Proxy as the base type.
/// </summary>
public class Lua_CapitalWarProxy : SLua.LuaObject {
	/// <summary>
	/// Instances of this wrapper class hold no state; all the work is done by the static methods
	/// below, which act only through the Lua state pointer they receive.
	/// </summary>
	public Lua_CapitalWarProxy() {
	}
	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback, so the Lua runtime can invoke it
	/// through a native function pointer, which ahead-of-time compiled builds require.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			// Lua reaches this through the metatable built in reg; arguments a script passes to
			// the constructor are not read, because only the parameterless CapitalWarProxy
			// constructor is called.
			CapitalWarProxy o=new CapitalWarProxy();
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,o);
			// Two values were pushed, the flag and then the new proxy; returning 1 instead would
			// hand Lua the flag without the object.
			return 2;
		}
		catch(System.Exception e) {
			// Failures from construction or from pushValue end here and become a Lua-side error
			// result instead of a .NET exception crossing the native boundary; the count returned
			// is whatever error pushed.
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int DoInit(System.IntPtr l) {
		try {
			// checkSelf reads stack slot 1, the object a script called the method on with colon
			// syntax; if that slot holds a different managed type the cast throws, and the catch
			// below reports it to Lua.
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			self.DoInit();
			// DoInit returns nothing, so only the success flag is pushed and the count is 1; every
			// void wrapper below follows this same pattern.
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int DoDestroy(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// Nothing here checks that DoInit ran before DoDestroy, or that either runs only once;
			// the order of the two calls is left to the Lua caller.
			self.DoDestroy();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestBuildingSimpleInfo(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CapitalBuildingType a1;
			// checkEnum turns the Lua number in slot 2 into a CapitalBuildingType, and slot 3
			// becomes an Int32; a call proxy:RequestBuildingSimpleInfo(t, 4) therefore yields a1 =
			// t and a2 = 4.
			SLua.LuaObject.checkEnum(l,2,out a1);
			System.Int32 a2;
			SLua.LuaObject.checkType(l,3,out a2);
			self.RequestBuildingSimpleInfo(a1,a2);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int OnRpPlayerArtilleryInfo(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.Object a1;
			// Slot 2 is read as a plain object, so any Lua value is accepted, and it is up to
			// OnRpPlayerArtilleryInfo to interpret it.
			SLua.LuaObject.checkType<System.Object>(l,2,out a1);
			self.OnRpPlayerArtilleryInfo(a1);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestUseArtillery(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.UInt32 a1;
			// Both arguments are read as UInt32 by position; proxy:RequestUseArtillery(12, 3)
			// passes a1 = 12 from slot 2 and a2 = 3 from slot 3, so swapping them in Lua swaps
			// them in C#.
			SLua.LuaObject.checkType(l,2,out a1);
			System.UInt32 a2;
			SLua.LuaObject.checkType(l,3,out a2);
			self.RequestUseArtillery(a1,a2);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestPlayerArtilleryInfo(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// No arguments are read beyond self, so extra values a script passes are ignored.
			self.RequestPlayerArtilleryInfo();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestUseCapitalSkill(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// Like the other parameterless request wrappers, this forwards straight to the proxy
			// and reports only the success flag, not whether any request actually went out.
			self.RequestUseCapitalSkill();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int IsMyCapitalOfficeHigherThan(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CapitalPosition a1;
			SLua.LuaObject.checkEnum(l,2,out a1);
			proto_structs.CampPosition a2;
			SLua.LuaObject.checkEnum(l,3,out a2);
			// The two enum arguments come from slots 2 and 3 in that order, a CapitalPosition then
			// a CampPosition; the Boolean answer is pushed after the flag, giving two values.
			System.Boolean ret=self.IsMyCapitalOfficeHigherThan(a1,a2);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestBannedWord(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.String a1;
			SLua.LuaObject.checkType(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			// checkDelegate wraps the Lua function in slot 3 as a SocketMgr.SuccessCallback, so C#
			// can call back into the script later, after this wrapper has already returned.
			SLua.LuaDelegation.checkDelegate(l,3,out a2);
			self.RequestBannedWord(a1,a2);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestCapitalPositionInfo(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// Returns only the flag; any position data this request produces has to reach Lua
			// through some other path than this return value.
			self.RequestCapitalPositionInfo();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestChangeKingdomAnnounce(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.String a1;
			SLua.LuaObject.checkType(l,2,out a1);
			// The string in slot 2 is passed on unchanged; any length or content checks happen
			// inside RequestChangeKingdomAnnounce, not here.
			self.RequestChangeKingdomAnnounce(a1);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestSetUpCapitalPosition(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.String a1;
			SLua.LuaObject.checkType(l,2,out a1);
			proto_structs.CapitalPosition a2;
			// Slot 2 holds the string, slot 3 the CapitalPosition and slot 4 the callback, each
			// converted by position alone, so the Lua argument order must match exactly.
			SLua.LuaObject.checkEnum(l,3,out a2);
			SocketMgr.SuccessCallback a3;
			SLua.LuaDelegation.checkDelegate(l,4,out a3);
			self.RequestSetUpCapitalPosition(a1,a2,a3);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestSetDownCapitalPosition(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CapitalPosition a1;
			SLua.LuaObject.checkEnum(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			SLua.LuaDelegation.checkDelegate(l,3,out a2);
			// Unlike the set-up call this takes no string, so the position moves to slot 2 and the
			// callback to slot 3.
			self.RequestSetDownCapitalPosition(a1,a2);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestDebuffRoleList(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// Takes only self; the reply is handled elsewhere, and OnDebuffSuitListReceived below
			// is one of the exposed handlers.
			self.RequestDebuffRoleList();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int OnDebuffSuitListReceived(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.Object a1;
			SLua.LuaObject.checkType<System.Object>(l,2,out a1);
			// As with OnRpPlayerArtilleryInfo, the payload in slot 2 is accepted as an untyped
			// object and passed on without checks.
			self.OnDebuffSuitListReceived(a1);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestMarch(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.String a1;
			SLua.LuaObject.checkType(l,2,out a1);
			System.Int32 a2;
			SLua.LuaObject.checkType(l,3,out a2);
			System.Int32 a3;
			SLua.LuaObject.checkType(l,4,out a3);
			proto_structs.MarchStartPositionType a4;
			SLua.LuaObject.checkEnum(l,5,out a4);
			proto_structs.CapitalBuildingType a5;
			SLua.LuaObject.checkEnum(l,6,out a5);
			System.Int32 a6;
			SLua.LuaObject.checkType(l,7,out a6);
			// Six arguments fill slots 2 through 7 in the order of the C# signature: a string, two
			// Int32 values, the march start type, the building type and a final Int32. Each slot
			// is converted by position, so a script must pass them in exactly this order.
			self.RequestMarch(a1,a2,a3,a4,a5,a6);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestCapitalWarFortressAndPlayerInfo(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// No arguments beyond self; the flag pushed afterwards says only that the call
			// returned without throwing.
			self.RequestCapitalWarFortressAndPlayerInfo();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RequestCapitalWarRankList(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// Same shape as the other parameterless requests: one call, one pushed flag, count 1.
			self.RequestCapitalWarRankList();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetBuildingDetail(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CapitalBuildingId a1;
			// The CapitalBuildingId in slot 2 is converted with the generic checkType, and
			// whatever GetBuildingDetail returns is pushed unchanged as the second value.
			SLua.LuaObject.checkType<proto_structs.CapitalBuildingId>(l,2,out a1);
			proto_structs.RpCapitalWarBuildingDetails ret=self.GetBuildingDetail(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetBuildingLogs(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CapitalBuildingId a1;
			SLua.LuaObject.checkType<proto_structs.CapitalBuildingId>(l,2,out a1);
			// Mirrors GetBuildingDetail: one CapitalBuildingId from slot 2, and two pushed values,
			// the flag and the log list.
			System.Collections.Generic.List<proto_structs.CapitalWarBuildingLog> ret=self.GetBuildingLogs(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RqBuildingDetails(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CapitalBuildingType a1;
			SLua.LuaObject.checkEnum(l,2,out a1);
			System.Int32 a2;
			SLua.LuaObject.checkType(l,3,out a2);
			System.Boolean a3;
			SLua.LuaObject.checkType(l,4,out a3);
			SocketMgr.SuccessCallback a4;
			SLua.LuaDelegation.checkDelegate(l,5,out a4);
			SocketMgr.FailCallbak a5;
			SLua.LuaDelegation.checkDelegate(l,6,out a5);
			// Building type, Int32 and Boolean come from slots 2 to 4, the success callback from
			// slot 5 and the fail callback from slot 6. All five are converted before the call, so
			// a bad callback slot throws before RqBuildingDetails runs.
			self.RqBuildingDetails(a1,a2,a3,a4,a5);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int RqBuildingLogs(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CapitalBuildingType a1;
			SLua.LuaObject.checkEnum(l,2,out a1);
			System.Int32 a2;
			SLua.LuaObject.checkType(l,3,out a2);
			System.Boolean a3;
			SLua.LuaObject.checkType(l,4,out a3);
			// Uses the same first three slots as RqBuildingDetails but reads no callbacks, so any
			// values a script passes after slot 4 are ignored.
			self.RqBuildingLogs(a1,a2,a3);
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int SimulateFortressWarProgress(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CapitalBuildingId a1;
			SLua.LuaObject.checkType<proto_structs.CapitalBuildingId>(l,2,out a1);
			System.Int64 a2;
			SLua.LuaObject.checkType(l,3,out a2);
			// The Tupple of two Int64 values is pushed as one managed object, so Lua receives two
			// results in all: the flag and the pair.
			Tupple<System.Int64,System.Int64> ret=self.SimulateFortressWarProgress(a1,a2);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetCapitalName(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// Takes only self and returns two values, the flag and the name string.
			System.String ret=self.GetCapitalName();
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetFortressName(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.Int32 a1;
			SLua.LuaObject.checkType(l,2,out a1);
			// The Int32 in slot 2 picks the fortress; the wrapper does no range check, so the
			// handling of unknown numbers is left to GetFortressName.
			System.String ret=self.GetFortressName(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int IsTeamGunner(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.String a1;
			SLua.LuaObject.checkType(l,2,out a1);
			// The string in slot 2 is the only input; the Boolean answer follows the flag.
			System.Boolean ret=self.IsTeamGunner(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetCapitalDefCamp(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CampType ret=self.GetCapitalDefCamp();
			SLua.LuaObject.pushValue(l,true);
			// The CampType goes out through pushEnum as its underlying int, so Lua compares it
			// with plain numbers; a member whose value is 2 arrives as 2.
			SLua.LuaObject.pushEnum(l,(int)ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetCapitalTakenTime(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			// Reaches the taken time through a method call; the capital_war_taken_time property
			// below reads a member directly, and the two wrappers share no code.
			System.Int64 ret=self.GetCapitalTakenTime();
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetBuildingHash_s(System.IntPtr l) {
		try {
			proto_structs.CapitalBuildingType a1;
			SLua.LuaObject.checkEnum(l,1,out a1);
			System.Int32 a2;
			SLua.LuaObject.checkType(l,2,out a2);
			// This static wrapper reads no self, so the building type comes from slot 1 and the
			// Int32 from slot 2; it is called without an instance.
			System.Int32 ret=CapitalWarProxy.GetBuildingHash(a1,a2);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetBuildingID_s(System.IntPtr l) {
		try {
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			// Takes a single Int32 from slot 1; how the ID is derived from it is left entirely to
			// CapitalWarProxy.GetBuildingID.
			System.Int32 ret=CapitalWarProxy.GetBuildingID(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetBuildingType_s(System.IntPtr l) {
		try {
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			// Reads the same single Int32 from slot 1 as GetBuildingID_s; the enum result goes
			// back as an int through pushEnum, just as in GetCapitalDefCamp.
			proto_structs.CapitalBuildingType ret=CapitalWarProxy.GetBuildingType(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushEnum(l,(int)ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int EqualBuildingID_s(System.IntPtr l) {
		try {
			proto_structs.CapitalBuildingId a1;
			SLua.LuaObject.checkType<proto_structs.CapitalBuildingId>(l,1,out a1);
			proto_structs.CapitalBuildingId a2;
			SLua.LuaObject.checkType<proto_structs.CapitalBuildingId>(l,2,out a2);
			// Both ids come from slots 1 and 2 and are compared by EqualBuildingID, rather than by
			// Lua's own equality on the two pushed objects.
			System.Boolean ret=CapitalWarProxy.EqualBuildingID(a1,a2);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetAttackCampList_s(System.IntPtr l) {
		try {
			proto_structs.CapitalWarCamp a1;
			SLua.LuaObject.checkType<proto_structs.CapitalWarCamp>(l,1,out a1);
			// The CapitalWarCamp comes from slot 1, and the resulting list of CampType is pushed
			// whole as the second value.
			System.Collections.Generic.List<proto_structs.CampType> ret=CapitalWarProxy.GetAttackCampList(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int CampSpriteName_s(System.IntPtr l) {
		try {
			proto_structs.CampType a1;
			SLua.LuaObject.checkEnum(l,1,out a1);
			// The CampType is read from slot 1 as a number, and the string CampSpriteName returns
			// is pushed back.
			System.String ret=CapitalWarProxy.CampSpriteName(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_capital_occ_camp(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// The field is read on every call, so Lua always sees its current value; the enum is
			// pushed as an int.
			SLua.LuaObject.pushEnum(l,(int)self.capital_occ_camp);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_capital_occ_camp(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.CampType v;
			// Setters read the new value from slot 2, slot 1 being the object, and push back only
			// the flag; the assignment proxy.capital_occ_camp = 3 stores CampType value 3.
			SLua.LuaObject.checkEnum(l,2,out v);
			self.capital_occ_camp=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_ActivityInfo(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// ActivityInfo is pushed as the managed object stored on the proxy at the moment of
			// the call.
			SLua.LuaObject.pushValue(l,self.ActivityInfo);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_ActivityInfo(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			proto_structs.RpCapitalWarEventInfo v;
			SLua.LuaObject.checkType<proto_structs.RpCapitalWarEventInfo>(l,2,out v);
			// Replaces the stored event info with the RpCapitalWarEventInfo read from slot 2; this
			// is one of the three properties that reg registers with a setter.
			self.ActivityInfo=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_IsInArtillerySelectTarget(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.IsInArtillerySelectTarget);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_IsInArtillerySelectTarget(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			System.Boolean v;
			SLua.LuaObject.checkType(l,2,out v);
			// Lua can change this flag directly because reg registers both this setter and the
			// getter above.
			self.IsInArtillerySelectTarget=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_ArtilleryCanUsePos(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// This getter and the ones after it, through StreakEliminateCount, have no setter; reg
			// passes null in their place, so Lua can read these values but not assign them.
			SLua.LuaObject.pushValue(l,self.ArtilleryCanUsePos);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_GarrisionArtilleryInfo(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// Pushes the member's current value; nothing is cached in the wrapper between calls.
			SLua.LuaObject.pushValue(l,self.GarrisionArtilleryInfo);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_ArtilleryCanUseTime(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.ArtilleryCanUseTime);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_ArtilleryCanUse(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// The value is read from the proxy at the moment of each access, so a script must read
			// it again after the state changes rather than keep an earlier result.
			SLua.LuaObject.pushValue(l,self.ArtilleryCanUse);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_ArtilleryRange(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.ArtilleryRange);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_CapitalSkillCD(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// Like the other skill timing getters below, this forwards the proxy's current value
			// without conversion.
			SLua.LuaObject.pushValue(l,self.CapitalSkillCD);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_CapitalSkillDurationTime(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.CapitalSkillDurationTime);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_CapitalSkillMarchTimeAddTime(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.CapitalSkillMarchTimeAddTime);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_CapitalSkillMarchTimeReduceTime(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.CapitalSkillMarchTimeReduceTime);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_capital_leader_info(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// The leader info is pushed as the proxy's current member value, as the flag's second
			// companion.
			SLua.LuaObject.pushValue(l,self.capital_leader_info);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_capital_war_buildings_info(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.capital_war_buildings_info);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_capital_war_player_info(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.capital_war_player_info);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_capital_war_taken_time(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// Returns the member directly, with no call to GetCapitalTakenTime involved.
			SLua.LuaObject.pushValue(l,self.capital_war_taken_time);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_UnlockPlayerLevel(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.UnlockPlayerLevel);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_IsUnlock(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// Forwards the proxy's current Boolean; whether it is stored or computed is up to
			// CapitalWarProxy.
			SLua.LuaObject.pushValue(l,self.IsUnlock);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_IsActivityOpen(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.IsActivityOpen);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_MatchInterval(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,self.MatchInterval);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_StreakCount(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// Another read-only getter: the flag and then the current count, two values.
			SLua.LuaObject.pushValue(l,self.StreakCount);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_StreakEliminateCount(System.IntPtr l) {
		try {
			CapitalWarProxy self=(CapitalWarProxy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,true);
			// The last accessor that reg registers; it follows the same read-only pattern as the
			// getters above it.
			SLua.LuaObject.pushValue(l,self.StreakEliminateCount);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	public static void reg(System.IntPtr l) {
		// getTypeTable opens the table named CapitalWarProxy, and every addMember call below acts
		// on that table until createTypeMetatable finishes it.
		SLua.LuaObject.getTypeTable(l,"CapitalWarProxy");
		// Method wrappers are added by delegate; those ending in _s are the static ones that read
		// no self from slot 1.
		SLua.LuaObject.addMember(l,DoInit);
		SLua.LuaObject.addMember(l,DoDestroy);
		SLua.LuaObject.addMember(l,RequestBuildingSimpleInfo);
		SLua.LuaObject.addMember(l,OnRpPlayerArtilleryInfo);
		SLua.LuaObject.addMember(l,RequestUseArtillery);
		SLua.LuaObject.addMember(l,RequestPlayerArtilleryInfo);
		SLua.LuaObject.addMember(l,RequestUseCapitalSkill);
		SLua.LuaObject.addMember(l,IsMyCapitalOfficeHigherThan);
		SLua.LuaObject.addMember(l,RequestBannedWord);
		SLua.LuaObject.addMember(l,RequestCapitalPositionInfo);
		SLua.LuaObject.addMember(l,RequestChangeKingdomAnnounce);
		SLua.LuaObject.addMember(l,RequestSetUpCapitalPosition);
		SLua.LuaObject.addMember(l,RequestSetDownCapitalPosition);
		SLua.LuaObject.addMember(l,RequestDebuffRoleList);
		SLua.LuaObject.addMember(l,OnDebuffSuitListReceived);
		SLua.LuaObject.addMember(l,RequestMarch);
		SLua.LuaObject.addMember(l,RequestCapitalWarFortressAndPlayerInfo);
		SLua.LuaObject.addMember(l,RequestCapitalWarRankList);
		SLua.LuaObject.addMember(l,GetBuildingDetail);
		SLua.LuaObject.addMember(l,GetBuildingLogs);
		SLua.LuaObject.addMember(l,RqBuildingDetails);
		SLua.LuaObject.addMember(l,RqBuildingLogs);
		SLua.LuaObject.addMember(l,SimulateFortressWarProgress);
		SLua.LuaObject.addMember(l,GetCapitalName);
		SLua.LuaObject.addMember(l,GetFortressName);
		SLua.LuaObject.addMember(l,IsTeamGunner);
		SLua.LuaObject.addMember(l,GetCapitalDefCamp);
		SLua.LuaObject.addMember(l,GetCapitalTakenTime);
		SLua.LuaObject.addMember(l,GetBuildingHash_s);
		SLua.LuaObject.addMember(l,GetBuildingID_s);
		SLua.LuaObject.addMember(l,GetBuildingType_s);
		SLua.LuaObject.addMember(l,EqualBuildingID_s);
		SLua.LuaObject.addMember(l,GetAttackCampList_s);
		SLua.LuaObject.addMember(l,CampSpriteName_s);
		// Properties are registered by name with a getter and a setter; the final true marks them
		// as instance members, reached through an object.
		SLua.LuaObject.addMember(l,"capital_occ_camp",get_capital_occ_camp,set_capital_occ_camp,true);
		SLua.LuaObject.addMember(l,"ActivityInfo",get_ActivityInfo,set_ActivityInfo,true);
		SLua.LuaObject.addMember(l,"IsInArtillerySelectTarget",get_IsInArtillerySelectTarget,set_IsInArtillerySelectTarget,true);
		// With null as the setter, assignment from Lua has no handler, which makes the property
		// read-only for scripts.
		SLua.LuaObject.addMember(l,"ArtilleryCanUsePos",get_ArtilleryCanUsePos,null,true);
		SLua.LuaObject.addMember(l,"GarrisionArtilleryInfo",get_GarrisionArtilleryInfo,null,true);
		SLua.LuaObject.addMember(l,"ArtilleryCanUseTime",get_ArtilleryCanUseTime,null,true);
		SLua.LuaObject.addMember(l,"ArtilleryCanUse",get_ArtilleryCanUse,null,true);
		SLua.LuaObject.addMember(l,"ArtilleryRange",get_ArtilleryRange,null,true);
		SLua.LuaObject.addMember(l,"CapitalSkillCD",get_CapitalSkillCD,null,true);
		SLua.LuaObject.addMember(l,"CapitalSkillDurationTime",get_CapitalSkillDurationTime,null,true);
		SLua.LuaObject.addMember(l,"CapitalSkillMarchTimeAddTime",get_CapitalSkillMarchTimeAddTime,null,true);
		SLua.LuaObject.addMember(l,"CapitalSkillMarchTimeReduceTime",get_CapitalSkillMarchTimeReduceTime,null,true);
		SLua.LuaObject.addMember(l,"capital_leader_info",get_capital_leader_info,null,true);
		SLua.LuaObject.addMember(l,"capital_war_buildings_info",get_capital_war_buildings_info,null,true);
		SLua.LuaObject.addMember(l,"capital_war_player_info",get_capital_war_player_info,null,true);
		SLua.LuaObject.addMember(l,"capital_war_taken_time",get_capital_war_taken_time,null,true);
		SLua.LuaObject.addMember(l,"UnlockPlayerLevel",get_UnlockPlayerLevel,null,true);
		SLua.LuaObject.addMember(l,"IsUnlock",get_IsUnlock,null,true);
		SLua.LuaObject.addMember(l,"IsActivityOpen",get_IsActivityOpen,null,true);
		SLua.LuaObject.addMember(l,"MatchInterval",get_MatchInterval,null,true);
		SLua.LuaObject.addMember(l,"StreakCount",get_StreakCount,null,true);
		SLua.LuaObject.addMember(l,"StreakEliminateCount",get_StreakEliminateCount,null,true);
		// createTypeMetatable attaches the constructor wrapper and names Proxy as the base type,
		// so members not added here can be looked up through Proxy's registration.
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(CapitalWarProxy),typeof(Proxy));
	}
}
