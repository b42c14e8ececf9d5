/*
 * Exposes the static GameUtils helpers to Lua as plain functions on a GameUtils table. Each
 * wrapper reads its arguments from stack slot 1 upward, since there is no self. Where needed it
 * turns Lua functions into System.Action callbacks. It then calls the C# method and pushes a
 * success flag followed by any results. createTypeMetatable gets null for the constructor, so Lua
 * can call these functions but cannot create a GameUtils instance.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_GameUtils : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback lets each static method be handed to native Lua as a callback under
	/// ahead-of-time compilation, and every wrapper here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsAnchorableTile_s(IntPtr l) {
		try {
			MapTileVO a1;
			// Static wrappers start at slot 1. A value that checkType cannot convert to MapTileVO
			// throws and is reported through the catch.
			checkType(l,1,out a1);
			var ret=GameUtils.IsAnchorableTile(a1);
			pushValue(l,true);
			pushValue(l,ret);
			// The returned count includes the leading true, so 2 means the flag plus one result.
			return 2;
		}
		catch(Exception e) {
			// error(l,e) turns the exception into a Lua error instead of letting it unwind through
			// native code.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CanDoRelocate_s(IntPtr l) {
		try {
			Coord a1;
			checkType(l,1,out a1);
			string a2;
			// The out string has no Lua parameter, so it is pushed after the bool result. Lua
			// receives both, as in local ok, msg = GameUtils.CanDoRelocate(coord), hence the count
			// of 3.
			var ret=GameUtils.CanDoRelocate(a1,out a2);
			pushValue(l,true);
			pushValue(l,ret);
			pushValue(l,a2);
			return 3;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CanDoRandomRelocate_s(IntPtr l) {
		try {
			string a1;
			// Same pattern with no inputs: both the bool and the out string come back to Lua.
			var ret=GameUtils.CanDoRandomRelocate(out a1);
			pushValue(l,true);
			pushValue(l,ret);
			pushValue(l,a1);
			return 3;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchToRealtimeBattleScene_s(IntPtr l) {
		try {
			proto_structs.Battle a1;
			checkType(l,1,out a1);
			GameUtils.SwitchToRealtimeBattleScene(a1);
			// Only the success flag is returned; the call gives Lua nothing else.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlaybackCommonBattle_s(IntPtr l) {
		try {
			proto_structs.BattleReportContent a1;
			checkType(l,1,out a1);
			bool a2;
			checkType(l,2,out a2);
			GameUtils.PlaybackCommonBattle(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlaybackArenaBattle_s(IntPtr l) {
		try {
			proto_structs.RpArenaFightInfo a1;
			checkType(l,1,out a1);
			bool a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			GameUtils.PlaybackArenaBattle(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchToPlaybackBattleScene_s(IntPtr l) {
		try {
			// checkType converts the Lua argument into a List of Battle objects before the call.
			System.Collections.Generic.List<proto_structs.Battle> a1;
			checkType(l,1,out a1);
			bool a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			GameUtils.SwitchToPlaybackBattleScene(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchToCityScene_s(IntPtr l) {
		try {
			System.Action a1;
			// LuaDelegation.checkDelegate wraps the Lua function in a System.Action so C# can
			// invoke it later. The two actions and the IEnumerator keep the order the C# signature
			// expects.
			LuaDelegation.checkDelegate(l,1,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			System.Collections.IEnumerator a3;
			checkType(l,3,out a3);
			GameUtils.SwitchToCityScene(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchToOuterCity_s(IntPtr l) {
		try {
			// Here the int comes first, so the callbacks shift to slots 2 and 3 and the
			// IEnumerator to slot 4.
			int a1;
			checkType(l,1,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			System.Action a3;
			LuaDelegation.checkDelegate(l,3,out a3);
			System.Collections.IEnumerator a4;
			checkType(l,4,out a4);
			GameUtils.SwitchToOuterCity(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchToPrevScene_s(IntPtr l) {
		try {
			System.Action a1;
			LuaDelegation.checkDelegate(l,1,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			System.Collections.IEnumerator a3;
			checkType(l,3,out a3);
			GameUtils.SwitchToPrevScene(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckLuckyDrawUnlockWithToaster_s(IntPtr l) {
		try {
			// Takes no arguments; only the result goes back with the flag.
			var ret=GameUtils.CheckLuckyDrawUnlockWithToaster();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowLuckDraw_s(IntPtr l) {
		try {
			bool a1;
			checkType(l,1,out a1);
			GameUtils.ShowLuckDraw(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchToMapScene_s(IntPtr l) {
		try {
			SceneMap.EnterArg a1;
			checkType(l,1,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			System.Action a3;
			LuaDelegation.checkDelegate(l,3,out a3);
			System.Collections.IEnumerator a4;
			checkType(l,4,out a4);
			System.Action a5;
			// A third callback sits after the IEnumerator in slot 5, so the Lua argument order
			// must match exactly.
			LuaDelegation.checkDelegate(l,5,out a5);
			GameUtils.SwitchToMapScene(a1,a2,a3,a4,a5);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchToMapSceneAndFocus_s(IntPtr l) {
		try {
			Coord a1;
			checkType(l,1,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			GameUtils.SwitchToMapSceneAndFocus(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int WritePlayerConfig_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			GameUtils.WritePlayerConfig(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlayerConfig_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			// Both strings are passed in order and the result is pushed back. WriteDeviceConfig
			// and GetDeviceConfig below follow the same two-string shape.
			var ret=GameUtils.GetPlayerConfig(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int WriteDeviceConfig_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			GameUtils.WriteDeviceConfig(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetDeviceConfig_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			var ret=GameUtils.GetDeviceConfig(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsFuncUnlocked_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=GameUtils.IsFuncUnlocked(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Each addMember call registers one wrapper on the GameUtils table, and a wrapper left out
		// of this list cannot be reached from Lua.
		getTypeTable(l,"GameUtils");
		addMember(l,IsAnchorableTile_s);
		addMember(l,CanDoRelocate_s);
		addMember(l,CanDoRandomRelocate_s);
		addMember(l,SwitchToRealtimeBattleScene_s);
		addMember(l,PlaybackCommonBattle_s);
		addMember(l,PlaybackArenaBattle_s);
		addMember(l,SwitchToPlaybackBattleScene_s);
		addMember(l,SwitchToCityScene_s);
		addMember(l,SwitchToOuterCity_s);
		addMember(l,SwitchToPrevScene_s);
		addMember(l,CheckLuckyDrawUnlockWithToaster_s);
		addMember(l,ShowLuckDraw_s);
		addMember(l,SwitchToMapScene_s);
		addMember(l,SwitchToMapSceneAndFocus_s);
		addMember(l,WritePlayerConfig_s);
		addMember(l,GetPlayerConfig_s);
		addMember(l,WriteDeviceConfig_s);
		addMember(l,GetDeviceConfig_s);
		addMember(l,IsFuncUnlocked_s);
		// With a null constructor and no base type, the table is a plain holder of functions.
		createTypeMetatable(l,null, typeof(GameUtils));
	}
}
