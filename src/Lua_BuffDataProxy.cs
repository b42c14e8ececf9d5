/*
 * Exposes a BuffDataProxy object, its static constants and a few of its instance fields to Lua
 * scripts through SLua. reg builds a Lua type table named BuffDataProxy and fills it with one
 * static callback per method, constant or field, then attaches a metatable that uses constructor
 * for creation and Proxy as the base type. Instance callbacks read the object from Lua stack slot
 * 1 with checkSelf and their arguments from slot 2 onward. Static callbacks read from slot 1. On
 * success each callback pushes true and then its results, and its return value tells Lua how many
 * stack values to take. Exceptions are caught inside each callback and handed to error(l, e), so
 * none leaves the callback. The wrappers keep no state of their own; all data lives on the
 * BuffDataProxy object or type they forward to.
 */
using System;
using SLua;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Derives from LuaObject, which is why checkSelf, checkType, checkEnum, checkParams, matchType,
/// pushValue, error, addMember, getTypeTable and createTypeMetatable can all be called below
/// without qualification.
/// </summary>
public class Lua_BuffDataProxy : LuaObject
{
    /// <summary>
    /// The empty instance constructor is unrelated to Lua object creation; Lua creates objects
    /// through the static constructor callback below.
    /// </summary>
    public Lua_BuffDataProxy()
	{
		
	}
	/// <summary>
	/// MonoPInvokeCallback marks each static callback as an entry that native Lua can invoke
	/// through the LuaCSFunction delegate, which ahead-of-time compiled platforms require; every
	/// callback in this class carries it for that reason. This one creates a fresh BuffDataProxy
	/// and reads nothing from the stack, so any arguments passed from Lua are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		// The try also covers the BuffDataProxy constructor, so an exception thrown there becomes
		// a Lua error instead of escaping into native code.
		try
		{
            BuffDataProxy o = new BuffDataProxy();
			// The success flag is pushed first and the new object second; returning 2 must match
			// these two pushes, or Lua would take the wrong stack values as results.
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			// error(l, e) turns the exception into a Lua-side error and supplies the return count
			// for this path.
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int DoInit(IntPtr l)
	{
		try
		{
			// checkSelf reads slot 1, so scripts must use colon syntax (obj:DoInit()) for slot 1
			// to hold the object. If checkSelf returns an object of another type, the cast throws
			// and control goes to the catch.
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			self.DoInit();
			// A void method pushes only the success flag and returns 1, so the script gets no
			// value from the call itself.
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int DoDestroy(IntPtr l)
	{
		try
		{
			// This has the same shape as DoInit. The wrapper leaves the Lua reference alone, so a
			// script can still hold and call the object after DoDestroy has run.
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			self.DoDestroy();
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEvent(IntPtr l)
	{
		try
		{
			// Slot 1 holds self, so the event arguments start at slot 2.
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			EventId a1;
			// checkEnum converts slot 2 to an EventId. Slot 3 is read as a plain object, so this
			// wrapper applies no narrower type check to the payload before forwarding it.
			checkEnum(l, 2,out a1);
			object a2;
			checkType(l, 3, out a2);
			self.OnEvent(a1,a2);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string[] a1;
			// checkParams collects every argument from slot 2 to the top of the stack into one
			// string array. For example, obj:GetBuff("a","b") reaches the C# method as a
			// two-element array.
			checkParams(l,2, out a1);
			var ret=self.GetBuff(a1);
			pushValue(l, true);
			// Two values come back, the flag below and the buff result above it, which matches the
			// return 2.
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetArenaBuffWithoutItemBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string[] a1;
			// Same variadic collection as GetBuff. The only difference is the proxy method called,
			// so both Lua entries take the same argument shape.
			checkParams(l,2, out a1);
			var ret=self.GetArenaBuffWithoutItemBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMarchSpeedBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			// A single string argument at slot 2. It is passed straight through without being
			// checked here.
			checkType(l, 2, out a1);
			var ret=self.GetMarchSpeedBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopAttrBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			// Three strings are read from slots 2, 3 and 4 and passed in that order, so the Lua
			// argument order must match the C# parameter order exactly.
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			string a3;
			checkType(l, 4, out a3);
			var ret=self.GetTroopAttrBuff(a1,a2,a3);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopAttackBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			// Two strings at slots 2 and 3. The ten single-attribute troop wrappers from here
			// through GetTroopImpaleBuff all share this shape and differ only in the proxy method
			// they call.
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopAttackBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopDefenceBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// Like its siblings, this forwards both strings unchanged; the wrapper does no
			// validation of its own.
			var ret=self.GetTroopDefenceBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopAttackSpeedBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The attack-speed variant; its stack layout matches GetTroopAttackBuff slot for slot.
			var ret=self.GetTroopAttackSpeedBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopLifeBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The life variant. If the proxy returns null, that value is pushed after the flag as
			// it is; the wrapper does not replace it with a default.
			var ret=self.GetTroopLifeBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopMoveSpeedBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopMoveSpeedBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopRangeBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The range variant. Adding another troop attribute means writing a wrapper with this
			// shape and also registering it in reg; otherwise Lua cannot reach it.
			var ret=self.GetTroopRangeBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopHitBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopHitBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopDodgeBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The dodge variant; its argument count and order are the same as the hit and crit
			// wrappers around it.
			var ret=self.GetTroopDodgeBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopCritBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopCritBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopImpaleBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The impale variant, the last of the two-string troop wrappers.
			var ret=self.GetTroopImpaleBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopLoadBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			bool a1;
			// Unlike the other troop wrappers, this reads a single bool at slot 2 rather than
			// strings.
			checkType(l, 2, out a1);
			var ret=self.GetTroopLoadBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLeadershipBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			// One string at slot 2, the same single-argument shape as GetMarchSpeedBuff.
			checkType(l, 2, out a1);
			var ret=self.GetLeadershipBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopAttrBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			// The _Arena wrappers mirror the non-arena wrappers above argument for argument. This
			// one takes the same three strings as GetTroopAttrBuff.
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			string a3;
			checkType(l, 4, out a3);
			var ret=self.GetTroopAttrBuff_Arena(a1,a2,a3);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopAttackBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The arena counterpart of GetTroopAttackBuff: two strings at slots 2 and 3.
			var ret=self.GetTroopAttackBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopDefenceBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopDefenceBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopAttackSpeedBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopAttackSpeedBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopLifeBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The arena life variant. It keeps the same flag-then-result return of two values as
			// every getter-style wrapper.
			var ret=self.GetTroopLifeBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopMoveSpeedBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopMoveSpeedBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopRangeBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopRangeBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopHitBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The arena hit variant; its slot layout matches GetTroopHitBuff.
			var ret=self.GetTroopHitBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopDodgeBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopDodgeBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopCritBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			var ret=self.GetTroopCritBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopImpaleBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			// The arena impale variant, the last of the two-string arena wrappers.
			var ret=self.GetTroopImpaleBuff_Arena(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTroopLoadBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			bool a1;
			// A bool at slot 2, matching the non-arena GetTroopLoadBuff.
			checkType(l, 2, out a1);
			var ret=self.GetTroopLoadBuff_Arena(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLeadershipBuff_Arena(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			// One string at slot 2, the arena counterpart of GetLeadershipBuff.
			checkType(l, 2, out a1);
			var ret=self.GetLeadershipBuff_Arena(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetResourceProduceBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			CityProxy.ResType a1;
			// The resource kind comes in as a CityProxy.ResType converted by checkEnum. The eight
			// resource wrappers from here through GetResourceProtectBuff all share this
			// single-enum shape.
			checkEnum(l, 2,out a1);
			var ret=self.GetResourceProduceBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetResourceGatherSpeedBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			CityProxy.ResType a1;
			// Gather speed takes the same one-enum argument as produce; only the proxy method
			// differs.
			checkEnum(l, 2,out a1);
			var ret=self.GetResourceGatherSpeedBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetResourceCapacityAdditiveBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			CityProxy.ResType a1;
			checkEnum(l, 2,out a1);
			// The Additive and plain variants are separate Lua entries with identical argument
			// handling. This wrapper does not combine the two values.
			var ret=self.GetResourceCapacityAdditiveBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetResourceCapacityBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			CityProxy.ResType a1;
			checkEnum(l, 2,out a1);
			var ret=self.GetResourceCapacityBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetResourceCollectCapAdditiveBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			CityProxy.ResType a1;
			checkEnum(l, 2,out a1);
			// The collect-capacity additive variant; same enum slot, same two-value return.
			var ret=self.GetResourceCollectCapAdditiveBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetResourceCollectCapBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			CityProxy.ResType a1;
			checkEnum(l, 2,out a1);
			var ret=self.GetResourceCollectCapBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetResourceProtectAdditiveBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			CityProxy.ResType a1;
			checkEnum(l, 2,out a1);
			// The protect additive variant; its paired plain variant follows with the same layout.
			var ret=self.GetResourceProtectAdditiveBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetResourceProtectBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			CityProxy.ResType a1;
			checkEnum(l, 2,out a1);
			var ret=self.GetResourceProtectBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGameLevelIncomeBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			// One string at slot 2 that is forwarded unchanged, the same shape as GetTerritoryBuff
			// below.
			checkType(l, 2, out a1);
			var ret=self.GetGameLevelIncomeBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTerritoryBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			var ret=self.GetTerritoryBuff(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSquadAttrInteractionBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			checkType(l, 2, out a1);
			string a2;
			checkType(l, 3, out a2);
			proto_structs.MarchTeam a3;
			// Two strings at slots 2 and 3, then slot 4 is read by checkType as a
			// proto_structs.MarchTeam, so the script must pass an object of that type rather than
			// a plain Lua table.
			checkType(l, 4, out a3);
			var ret=self.GetSquadAttrInteractionBuff(a1,a2,a3);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGeneralComboBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			List<GeneralProxy.GeneralCombInfo> a1;
			// The order here is list, general, string, unlike most wrappers where the strings come
			// first: a List<GeneralProxy.GeneralCombInfo> at slot 2, a General at slot 3 and a
			// string at slot 4.
			checkType(l, 2, out a1);
			proto_structs.General a2;
			checkType(l, 3, out a2);
			string a3;
			checkType(l, 4, out a3);
			var ret=self.GetGeneralComboBuff(a1,a2,a3);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGeneralEquipmentAdditive(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			proto_structs.General a1;
			checkType(l, 2, out a1);
			proto_structs.EquipmentPropertyType a2;
			// The general at slot 2 goes through checkType and the property type at slot 3 goes
			// through checkEnum, so slot 3 must be something checkEnum can convert to
			// EquipmentPropertyType.
			checkEnum(l, 3,out a2);
			var ret=self.GetGeneralEquipmentAdditive(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEquipmentAdditive(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			List<proto_structs.Equipment> a1;
			// Same as GetGeneralEquipmentAdditive, except that slot 2 holds a List of Equipment
			// instead of a General.
			checkType(l, 2, out a1);
			proto_structs.EquipmentPropertyType a2;
			checkEnum(l, 3,out a2);
			var ret=self.GetEquipmentAdditive(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGeneralEquipmentBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			proto_structs.General a1;
			checkType(l, 2, out a1);
			string a2;
			// A General at slot 2 and a string at slot 3, the reverse of the string-first order
			// used by the troop wrappers.
			checkType(l, 3, out a2);
			var ret=self.GetGeneralEquipmentBuff(a1,a2);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetCityDestroyDebuffRemainingTime(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			// Takes nothing beyond self and returns the flag plus the remaining time.
			var ret=self.GetCityDestroyDebuffRemainingTime();
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AnalyseBuffClassify(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			GDSKit.buff_classify a1;
			// Out parameters cannot cross into Lua, so the three outputs are returned as extra
			// values after the main result: true, ret, the int, then the two longs. That makes
			// five values, which matches the return 5.
			checkType(l, 2, out a1);
            // The out locals need no initial value because C# requires AnalyseBuffClassify to
            // assign them before it returns.
            int a2;
            long a3,a4;
			var ret=self.AnalyseBuffClassify(a1,out a2,out a3,out a4);
			pushValue(l, true);
			pushValue(l, ret);
			pushValue(l, a2);
			pushValue(l, a3);
			pushValue(l, a4);
			return 5;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetVisibleBuffList(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			// No arguments. The list is pushed as the single result after the flag.
			var ret=self.GetVisibleBuffList();
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetCampSkill(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			string a1;
			// One string at slot 2 selects the camp skill that is returned.
			checkType(l, 2, out a1);
			var ret=self.GetCampSkill(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddAllCityBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			List<proto_structs.CityWar> a1;
			// This takes a List of proto_structs.CityWar, while AddCityBuff and RemoveCityBuff
			// take GDSKit.city_war, so the bulk and single entries are not interchangeable from
			// Lua.
			checkType(l, 2, out a1);
			self.AddAllCityBuff(a1);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddCityBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			GDSKit.city_war a1;
			// A void call: the GDSKit.city_war at slot 2 is forwarded, and only the success flag
			// comes back.
			checkType(l, 2, out a1);
			self.AddCityBuff(a1);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RemoveCityBuff(IntPtr l)
	{
		try
		{
			BuffDataProxy self = (BuffDataProxy)checkSelf(l);
			GDSKit.city_war a1;
			// This takes the same GDSKit.city_war type as AddCityBuff, so a script removes with
			// the same kind of record it added.
			checkType(l, 2, out a1);
			self.RemoveCityBuff(a1);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetFortressBuffValue_s(IntPtr l)
	{
		try
		{
			// Static: there is no checkSelf, so the single argument is at slot 1 and the function
			// is called through the type rather than on an instance.
			GDSKit.border_fortress_rule a1;
			checkType(l, 1, out a1);
			var ret = BuffDataProxy.GetFortressBuffValue(a1);
			pushValue(l, true);
			pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CheckBuffShowType_s(IntPtr l)
	{
		try
		{
			// lua_gettop gives the argument count, which matchType uses with slot 1 to choose a C#
			// overload. The general_skill_effect test runs first, so a value that matches both
			// types takes that branch.
			int argc = LuaDLL.lua_gettop(l);
			if (matchType(l, argc, 1, typeof(GDSKit.general_skill_effect)))
			{
				GDSKit.general_skill_effect a1;
				checkType(l, 1, out a1);
				var ret = BuffDataProxy.CheckBuffShowType(a1);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			else if (matchType(l, argc, 1, typeof(GDSKit.buff_table)))
			{
				GDSKit.buff_table a1;
				checkType(l, 1, out a1);
				var ret = BuffDataProxy.CheckBuffShowType(a1);
				pushValue(l, true);
				pushValue(l, ret);
				return 2;
			}
			// When neither overload matches, nothing is thrown. The callback returns false plus a
			// message string, two values, so the failure arrives as ordinary results rather than
			// through error().
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function to call");
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_WILDCARD(IntPtr l)
	{
		try
		{
			// Static constant getters read BuffDataProxy directly and never touch slot 1, so they
			// work without an instance. The getter runs on every Lua read, so the value is not
			// stored in the type table at registration.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.WILDCARD);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BUILDING_SPEED(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.BUILDING_SPEED);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESEARCH_SPEED(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESEARCH_SPEED);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MARCH_SPEED(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.MARCH_SPEED);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MARCH_SPEED_OTHER_CAMP(IntPtr l)
	{
		try
		{
			// Same static read as MARCH_SPEED above; each constant has its own callback even
			// though the bodies are identical.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.MARCH_SPEED_OTHER_CAMP);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GATHER_SPEED(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.GATHER_SPEED);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TRAINING_SPEED(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TRAINING_SPEED);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_CAPACITY_ADDITIVE(IntPtr l)
	{
		try
		{
			// Returns the flag and the constant, two values, like every static getter here.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_CAPACITY_ADDITIVE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CITYWALL_HP_ADDITIVE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.CITYWALL_HP_ADDITIVE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_ATTACK(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_ATTACK);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_DEFENCE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_DEFENCE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_LIFE(IntPtr l)
	{
		try
		{
			// The troop-attribute constants from TROOP_ATTACK through TROOP_IMPALE are exposed one
			// callback each, in the order reg registers them.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_LIFE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_ATTACK_SPEED(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_ATTACK_SPEED);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_MOVE_SPEED(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_MOVE_SPEED);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_RANGE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_RANGE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_LOAD(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_LOAD);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_HIT(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_HIT);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_DODGE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_DODGE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_CRIT(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_CRIT);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TROOP_IMPALE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.TROOP_IMPALE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GENERAL_LEADERSHIP_ADDITIVE(IntPtr l)
	{
		try
		{
			// A static read like the troop constants; the value is passed to pushValue exactly as
			// BuffDataProxy holds it.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.GENERAL_LEADERSHIP_ADDITIVE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESOURCE_PRODUCE(IntPtr l)
	{
		try
		{
			// The resource-kind constants from RESOURCE_PRODUCE through RESOURCE_PROTECT_ADDITIVE
			// follow this same getter shape.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESOURCE_PRODUCE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESOURCE_CAPACITY(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESOURCE_CAPACITY);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESOURCE_CAPACITY_ADDITIVE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESOURCE_CAPACITY_ADDITIVE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESOURCE_COLLECT_CAPACITY(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESOURCE_COLLECT_CAPACITY);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESOURCE_COLLECT_CAPACITY_ADDITIVE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESOURCE_COLLECT_CAPACITY_ADDITIVE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESOURCE_PROTECT(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESOURCE_PROTECT);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESOURCE_PROTECT_ADDITIVE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESOURCE_PROTECT_ADDITIVE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GAME_LEVEL_INCOME(IntPtr l)
	{
		try
		{
			// A static read with no arguments; any extra Lua arguments on the stack are ignored.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.GAME_LEVEL_INCOME);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FOOD(IntPtr l)
	{
		try
		{
			// FOOD, WOOD and SILVER are exposed the same way, one callback per constant.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.FOOD);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_WOOD(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.WOOD);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SILVER(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.SILVER);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_INFANTRY(IntPtr l)
	{
		try
		{
			// INFANTRY through SIEGE are exposed one callback each with the same static read.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.INFANTRY);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PIKEMAN(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.PIKEMAN);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CAVALRY(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.CAVALRY);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ARCHER(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.ARCHER);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NEITHER(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.NEITHER);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SIEGE(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.SIEGE);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CASTLE_DEFENCING(IntPtr l)
	{
		try
		{
			// CASTLE_DEFENCING through CAPITAL_BUILDING_RAID are the last static constants; each
			// is registered read-only in reg.
			pushValue(l, true);
			pushValue(l, BuffDataProxy.CASTLE_DEFENCING);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PVE_RAIDING(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.PVE_RAIDING);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RESOURCE_GATHERING(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.RESOURCE_GATHERING);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FRONT_FORTRESS_RAID(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.FRONT_FORTRESS_RAID);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CAPITAL_BUILDING_RAID(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, BuffDataProxy.CAPITAL_BUILDING_RAID);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_item_buff_dic(IntPtr l)
    {
        try
        {
            // Instance field getters take self from slot 1 and push the field as it is after the
            // flag.
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.item_buff_dic);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_item_buff_dic(IntPtr l)
    {
        try
        {
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            Dictionary<long, proto_structs.PlayerItemBuffInfo> v;
            // The new value sits at slot 2, after self. The assignment replaces the whole
            // dictionary reference rather than merging into it, so the old entries are no longer
            // reachable through this field.
            checkType(l, 2, out v);
             self.item_buff_dic = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_camp_skill_dic(IntPtr l)
    {
        try
        {
            // Same as item_buff_dic, but for the int-keyed CampSkill dictionary.
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.camp_skill_dic);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_camp_skill_dic(IntPtr l)
    {
        try
        {
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            Dictionary<int, proto_structs.CampSkill> v;
            checkType(l, 2, out v);
            // Replaces the reference in the same way. Setters push only the flag and return 1, so
            // assignment from Lua yields no value.
            self.camp_skill_dic = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_is_capital_skill_typ(IntPtr l)
    {
        try
        {
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.is_capital_skill_typ);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_is_capital_skill_typ(IntPtr l)
    {
        try
        {
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            bool v;
            // The bool is read from slot 2 and stored on the instance as it is.
            checkType(l, 2, out v);
            self.is_capital_skill_typ = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_city_destroy_debuff(IntPtr l)
    {
        try
        {
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            pushValue(l, true);
            // Pushes the current proto_structs.RpCityDestroyDebuff held by the instance.
            pushValue(l, self.city_destroy_debuff);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_city_destroy_debuff(IntPtr l)
    {
        try
        {
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            proto_structs.RpCityDestroyDebuff v;
            checkType(l, 2, out v);
            // Replaces the stored debuff object with the one passed from Lua at slot 2.
            self.city_destroy_debuff = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_occupy_capital_building_list(IntPtr l)
    {
        try
        {
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.occupy_capital_building_list);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_occupy_capital_building_list(IntPtr l)
    {
        try
        {
            BuffDataProxy self = (BuffDataProxy)checkSelf(l);
            List<uint> v;
            checkType(l, 2, out v);
            // Replaces the list reference with the List<uint> read from slot 2.
            self.occupy_capital_building_list = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
	static public void reg(IntPtr l)
	{
		// getTypeTable opens the table named BuffDataProxy, the addMember calls fill it, and
		// createTypeMetatable completes it, so every registration must sit between those two
		// calls.
		getTypeTable(l,"BuffDataProxy");
		// Method entries are keyed by the C# callback name, so renaming a wrapper renames what
		// scripts call. A wrapper that is not listed here cannot be reached from Lua.
		addMember(l,DoInit);
		addMember(l,DoDestroy);
		addMember(l,OnEvent);
		addMember(l,GetBuff);
		addMember(l,GetArenaBuffWithoutItemBuff);
		addMember(l,GetMarchSpeedBuff);
		addMember(l,GetTroopAttrBuff);
		addMember(l,GetTroopAttackBuff);
		addMember(l,GetTroopDefenceBuff);
		addMember(l,GetTroopAttackSpeedBuff);
		addMember(l,GetTroopLifeBuff);
		addMember(l,GetTroopMoveSpeedBuff);
		addMember(l,GetTroopRangeBuff);
		addMember(l,GetTroopHitBuff);
		addMember(l,GetTroopDodgeBuff);
		addMember(l,GetTroopCritBuff);
		addMember(l,GetTroopImpaleBuff);
		addMember(l,GetTroopLoadBuff);
		addMember(l,GetLeadershipBuff);
		addMember(l,GetTroopAttrBuff_Arena);
		addMember(l,GetTroopAttackBuff_Arena);
		addMember(l,GetTroopDefenceBuff_Arena);
		addMember(l,GetTroopAttackSpeedBuff_Arena);
		addMember(l,GetTroopLifeBuff_Arena);
		addMember(l,GetTroopMoveSpeedBuff_Arena);
		addMember(l,GetTroopRangeBuff_Arena);
		addMember(l,GetTroopHitBuff_Arena);
		addMember(l,GetTroopDodgeBuff_Arena);
		addMember(l,GetTroopCritBuff_Arena);
		addMember(l,GetTroopImpaleBuff_Arena);
		addMember(l,GetTroopLoadBuff_Arena);
		addMember(l,GetLeadershipBuff_Arena);
		addMember(l,GetResourceProduceBuff);
		addMember(l,GetResourceGatherSpeedBuff);
		addMember(l,GetResourceCapacityAdditiveBuff);
		addMember(l,GetResourceCapacityBuff);
		addMember(l,GetResourceCollectCapAdditiveBuff);
		addMember(l,GetResourceCollectCapBuff);
		addMember(l,GetResourceProtectAdditiveBuff);
		addMember(l,GetResourceProtectBuff);
		addMember(l,GetGameLevelIncomeBuff);
		addMember(l,GetTerritoryBuff);
		addMember(l,GetSquadAttrInteractionBuff);
		addMember(l,GetGeneralComboBuff);
		addMember(l,GetGeneralEquipmentAdditive);
		addMember(l,GetEquipmentAdditive);
		addMember(l,GetGeneralEquipmentBuff);
		addMember(l,GetCityDestroyDebuffRemainingTime);
		addMember(l,AnalyseBuffClassify);
		addMember(l,GetVisibleBuffList);
		addMember(l,GetCampSkill);
		addMember(l,AddAllCityBuff);
		addMember(l,AddCityBuff);
		addMember(l,RemoveCityBuff);
		// The _s suffix marks the two static functions, which read their arguments from slot 1
		// instead of after self.
		addMember(l,GetFortressBuffValue_s);
		addMember(l,CheckBuffShowType_s);
		// Constants get a getter, a null setter and false. With no setter, Lua can read them
		// through this table but not assign them.
		addMember(l, "WILDCARD", get_WILDCARD, null, false);
		addMember(l, "BUILDING_SPEED", get_BUILDING_SPEED, null, false);
		addMember(l, "RESEARCH_SPEED", get_RESEARCH_SPEED, null, false);
		addMember(l, "MARCH_SPEED", get_MARCH_SPEED, null, false);
		addMember(l, "MARCH_SPEED_OTHER_CAMP", get_MARCH_SPEED_OTHER_CAMP, null, false);
		addMember(l, "GATHER_SPEED", get_GATHER_SPEED, null, false);
		addMember(l, "TRAINING_SPEED", get_TRAINING_SPEED, null, false);
		addMember(l, "TROOP_CAPACITY_ADDITIVE", get_TROOP_CAPACITY_ADDITIVE, null, false);
		addMember(l, "CITYWALL_HP_ADDITIVE", get_CITYWALL_HP_ADDITIVE, null, false);
		addMember(l, "TROOP_ATTACK", get_TROOP_ATTACK, null, false);
		addMember(l, "TROOP_DEFENCE", get_TROOP_DEFENCE, null, false);
		addMember(l, "TROOP_LIFE", get_TROOP_LIFE, null, false);
		addMember(l, "TROOP_ATTACK_SPEED", get_TROOP_ATTACK_SPEED, null, false);
		addMember(l, "TROOP_MOVE_SPEED", get_TROOP_MOVE_SPEED, null, false);
		addMember(l, "TROOP_RANGE", get_TROOP_RANGE, null, false);
		addMember(l, "TROOP_LOAD", get_TROOP_LOAD, null, false);
		addMember(l, "TROOP_HIT", get_TROOP_HIT, null, false);
		addMember(l, "TROOP_DODGE", get_TROOP_DODGE, null, false);
		addMember(l, "TROOP_CRIT", get_TROOP_CRIT, null, false);
		addMember(l, "TROOP_IMPALE", get_TROOP_IMPALE, null, false);
		addMember(l, "GENERAL_LEADERSHIP_ADDITIVE", get_GENERAL_LEADERSHIP_ADDITIVE, null, false);
		addMember(l, "RESOURCE_PRODUCE", get_RESOURCE_PRODUCE, null, false);
		addMember(l, "RESOURCE_CAPACITY", get_RESOURCE_CAPACITY, null, false);
		addMember(l, "RESOURCE_CAPACITY_ADDITIVE", get_RESOURCE_CAPACITY_ADDITIVE, null, false);
		addMember(l, "RESOURCE_COLLECT_CAPACITY", get_RESOURCE_COLLECT_CAPACITY, null, false);
		addMember(l, "RESOURCE_COLLECT_CAPACITY_ADDITIVE", get_RESOURCE_COLLECT_CAPACITY_ADDITIVE, null, false);
		addMember(l, "RESOURCE_PROTECT", get_RESOURCE_PROTECT, null, false);
		addMember(l, "RESOURCE_PROTECT_ADDITIVE", get_RESOURCE_PROTECT_ADDITIVE, null, false);
		addMember(l, "GAME_LEVEL_INCOME", get_GAME_LEVEL_INCOME, null, false);
		addMember(l, "FOOD", get_FOOD, null, false);
		addMember(l, "WOOD", get_WOOD, null, false);
		addMember(l, "SILVER", get_SILVER, null, false);
		addMember(l, "INFANTRY", get_INFANTRY, null, false);
		addMember(l, "PIKEMAN", get_PIKEMAN, null, false);
		addMember(l, "CAVALRY", get_CAVALRY, null, false);
		addMember(l, "ARCHER", get_ARCHER, null, false);
		addMember(l, "NEITHER", get_NEITHER, null, false);
		addMember(l, "SIEGE", get_SIEGE, null, false);
		addMember(l, "CASTLE_DEFENCING", get_CASTLE_DEFENCING, null, false);
		addMember(l, "PVE_RAIDING", get_PVE_RAIDING, null, false);
		addMember(l, "RESOURCE_GATHERING", get_RESOURCE_GATHERING, null, false);
		addMember(l, "FRONT_FORTRESS_RAID", get_FRONT_FORTRESS_RAID, null, false);
		addMember(l, "CAPITAL_BUILDING_RAID", get_CAPITAL_BUILDING_RAID, null, false);
        // Instance fields pass both a getter and a setter plus true. Their callbacks call
        // checkSelf, so they are used on an object, not on the type.
        addMember(l, "item_buff_dic", get_item_buff_dic, set_item_buff_dic, true);
        addMember(l, "camp_skill_dic", get_camp_skill_dic, set_camp_skill_dic, true);
        addMember(l, "is_capital_skill_typ", get_is_capital_skill_typ, set_is_capital_skill_typ, true);
        addMember(l, "city_destroy_debuff", get_city_destroy_debuff, set_city_destroy_debuff, true);
        addMember(l, "occupy_capital_building_list", get_occupy_capital_building_list, set_occupy_capital_building_list, true);
		// Binds constructor as the creation callback and passes typeof(Proxy) as the parent type,
		// linking this table to Proxy's registration.
		createTypeMetatable(l,constructor, typeof(BuffDataProxy),typeof(Proxy));
	}
}
