/*
 * Binds the AppEnv class to Lua as a table named AppEnv. It exposes a constructor, the static
 * Reset and BuildingFunctionNotAviYet calls, and many static flags and settings as properties.
 * Getters push true, then the current value. Setters read the new value from stack slot 2, assign
 * it and push true. Every wrapper catches exceptions and returns through error. reg registers all
 * properties as static. UseAssetBundle and IsInMainThread have no setter, and AppEnv is the only
 * table among these bindings given a constructor.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_AppEnv : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Lua can create an AppEnv instance; it gets back the flag and the new object.
			var o=new AppEnv();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Reset_s(IntPtr l) {
		try {
			// Reset takes no arguments; which values it restores is decided inside AppEnv.
			AppEnv.Reset();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int BuildingFunctionNotAviYet_s(IntPtr l) {
		try {
			string a1;
			// The string in slot 1 is passed through, and the call's result comes back as the
			// second value.
			checkType(l,1,out a1);
			var ret=AppEnv.BuildingFunctionNotAviYet(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mainThread(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.mainThread);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mainThread(IntPtr l) {
		try {
			System.Threading.Thread v;
			// Lua must pass something that converts to System.Threading.Thread; the assignment
			// replaces AppEnv.mainThread outright.
			checkType(l,2,out v);
			AppEnv.mainThread=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UseAssetBundle(IntPtr l) {
		try {
			pushValue(l,true);
			// Read-only from Lua: reg gives UseAssetBundle no setter.
			pushValue(l,AppEnv.UseAssetBundle);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsInMainThread(IntPtr l) {
		try {
			pushValue(l,true);
			// Also read-only. Lua sees the value AppEnv reports at the moment of the read.
			pushValue(l,AppEnv.IsInMainThread);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsDebug(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.IsDebug);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsDebug(IntPtr l) {
		try {
			bool v;
			// Boolean flags like IsDebug read slot 2 as a bool; the flags below follow the same
			// steps.
			checkType(l,2,out v);
			AppEnv.IsDebug=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DoDumpLogFile(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.DoDumpLogFile);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_DoDumpLogFile(IntPtr l) {
		try {
			bool v;
			// DoDumpLogFile is read and written as a plain bool, like IsDebug.
			checkType(l,2,out v);
			AppEnv.DoDumpLogFile=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShowHideAllUIFlag(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.ShowHideAllUIFlag);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ShowHideAllUIFlag(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			AppEnv.ShowHideAllUIFlag=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LocalResHttpServerUrl(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.LocalResHttpServerUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_LocalResHttpServerUrl(IntPtr l) {
		try {
			string v;
			checkType(l,2,out v);
			// LocalResHttpServerUrl is the one string setting here; the other settings are bools,
			// apart from mainThread and realmNameDict.
			AppEnv.LocalResHttpServerUrl=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BattleVerbose(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.BattleVerbose);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_BattleVerbose(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			// BattleVerbose and MarchTimeVerbose below are separate bool switches, each with its
			// own getter and setter.
			AppEnv.BattleVerbose=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MarchTimeVerbose(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.MarchTimeVerbose);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MarchTimeVerbose(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			AppEnv.MarchTimeVerbose=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LoginBot(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.LoginBot);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_LoginBot(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			// Lua can switch LoginBot on or off directly.
			AppEnv.LoginBot=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsFTE(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.IsFTE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsFTE(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			// IsFTE, IsTriggerFTE and IsFTEFakeFode are three independent bools. Setting one never
			// changes the others here.
			AppEnv.IsFTE=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsTriggerFTE(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.IsTriggerFTE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsTriggerFTE(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			AppEnv.IsTriggerFTE=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsFTEFakeFode(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.IsFTEFakeFode);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsFTEFakeFode(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			AppEnv.IsFTEFakeFode=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ChoosingRealm(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.ChoosingRealm);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ChoosingRealm(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			// ChoosingRealm and Reconnecting are plain bool fields that Lua may flip at any time;
			// nothing here orders those writes.
			AppEnv.ChoosingRealm=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Reconnecting(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.Reconnecting);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Reconnecting(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			AppEnv.Reconnecting=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ClosePayment(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.ClosePayment);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ClosePayment(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			// ClosePayment, IsPublication and IsInIPV6 follow the same bool setter steps, and the
			// value is stored as given.
			AppEnv.ClosePayment=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsPublication(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.IsPublication);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsPublication(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			AppEnv.IsPublication=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsInIPV6(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.IsInIPV6);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsInIPV6(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			AppEnv.IsInIPV6=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SceneGestureEnabled(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.SceneGestureEnabled);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_SceneGestureEnabled(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			// SceneGestureEnabled and SuppressHUD are writable bools, like the flags above.
			AppEnv.SceneGestureEnabled=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SuppressHUD(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AppEnv.SuppressHUD);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_SuppressHUD(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			AppEnv.SuppressHUD=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_realmNameDict(IntPtr l) {
		try {
			pushValue(l,true);
			// Pushes AppEnv.realmNameDict as it is held, keyed by uint.
			pushValue(l,AppEnv.realmNameDict);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_realmNameDict(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<uint, string> v;
			// Lua must pass a value that converts to Dictionary<uint, string>. The assignment
			// replaces the whole dictionary rather than merging entries into it.
			checkType(l,2,out v);
			AppEnv.realmNameDict=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"AppEnv");
		addMember(l,Reset_s);
		addMember(l,BuildingFunctionNotAviYet_s);
		// Every property here passes false, marking it static, though a constructor is also
		// registered.
		addMember(l,"mainThread",get_mainThread,set_mainThread,false);
		// UseAssetBundle and IsInMainThread pass null setters, so Lua can only read them.
		addMember(l,"UseAssetBundle",get_UseAssetBundle,null,false);
		addMember(l,"IsInMainThread",get_IsInMainThread,null,false);
		addMember(l,"IsDebug",get_IsDebug,set_IsDebug,false);
		addMember(l,"DoDumpLogFile",get_DoDumpLogFile,set_DoDumpLogFile,false);
		addMember(l,"ShowHideAllUIFlag",get_ShowHideAllUIFlag,set_ShowHideAllUIFlag,false);
		addMember(l,"LocalResHttpServerUrl",get_LocalResHttpServerUrl,set_LocalResHttpServerUrl,false);
		addMember(l,"BattleVerbose",get_BattleVerbose,set_BattleVerbose,false);
		addMember(l,"MarchTimeVerbose",get_MarchTimeVerbose,set_MarchTimeVerbose,false);
		addMember(l,"LoginBot",get_LoginBot,set_LoginBot,false);
		addMember(l,"IsFTE",get_IsFTE,set_IsFTE,false);
		addMember(l,"IsTriggerFTE",get_IsTriggerFTE,set_IsTriggerFTE,false);
		addMember(l,"IsFTEFakeFode",get_IsFTEFakeFode,set_IsFTEFakeFode,false);
		addMember(l,"ChoosingRealm",get_ChoosingRealm,set_ChoosingRealm,false);
		addMember(l,"Reconnecting",get_Reconnecting,set_Reconnecting,false);
		addMember(l,"ClosePayment",get_ClosePayment,set_ClosePayment,false);
		addMember(l,"IsPublication",get_IsPublication,set_IsPublication,false);
		addMember(l,"IsInIPV6",get_IsInIPV6,set_IsInIPV6,false);
		addMember(l,"SceneGestureEnabled",get_SceneGestureEnabled,set_SceneGestureEnabled,false);
		addMember(l,"SuppressHUD",get_SuppressHUD,set_SuppressHUD,false);
		addMember(l,"realmNameDict",get_realmNameDict,set_realmNameDict,false);
		// Passing constructor lets Lua create AppEnv, unlike App, which passes null.
		createTypeMetatable(l,constructor, typeof(AppEnv));
	}
}
