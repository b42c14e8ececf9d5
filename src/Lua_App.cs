/*
 * Binds the static App class to Lua as a table named App. Each wrapper reads its arguments from
 * the Lua stack starting at slot 1, calls the matching App member, and returns the count of values
 * it pushed. Calls with no result push true alone; getters and calls with a result push true, then
 * the value. Any exception is caught and handed to error, whose return value becomes the result
 * count, so a failing App call is reported instead of unwinding into Lua. reg ties every wrapper
 * to its name, and the property entries given a null setter have no assignment path from Lua.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_App : LuaObject {
	/// <summary>
	/// No arguments are read, and the stack count is never checked, so extra Lua arguments are
	/// ignored. The same holds for every no-argument wrapper below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CreateCloudMask_s(IntPtr l) {
		try {
			App.CreateCloudMask();
			// Only the success flag goes back; Lua gets no value from a void call.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Init_s and FileDepInit_s only forward to App; any order between them and the other setup
	/// calls rests with the Lua caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init_s(IntPtr l) {
		try {
			App.Init();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FileDepInit_s(IntPtr l) {
		try {
			App.FileDepInit();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowConnectServerErrorConfirm_s(IntPtr l) {
		try {
			LoadingLogProxy.RestartReason a1;
			// The restart reason comes from slot 1 as an enum. LuaDelegation converts slot 2 into
			// a System.Action, so Lua may pass a function as the callback.
			checkEnum(l,1,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			App.ShowConnectServerErrorConfirm(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowRestartConfirm_s(IntPtr l) {
		try {
			string a1;
			// The argument order differs from ShowConnectServerErrorConfirm_s: the text is slot 1
			// and the restart reason is slot 2.
			checkType(l,1,out a1);
			LoadingLogProxy.RestartReason a2;
			checkEnum(l,2,out a2);
			App.ShowRestartConfirm(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowConfirm_s(IntPtr l) {
		try {
			System.Action a1;
			// Here the callback comes first, in slot 1, and the text second. Lua callers must keep
			// this order, as it is the reverse of the other confirm wrappers.
			LuaDelegation.checkDelegate(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			App.ShowConfirm(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Quit_s(IntPtr l) {
		try {
			LoadingLogProxy.QuitReason a1;
			// Takes a LoadingLogProxy.QuitReason, not the RestartReason used by Restart_s and the
			// confirm calls.
			checkEnum(l,1,out a1);
			App.Quit(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Restart_s(IntPtr l) {
		try {
			LoadingLogProxy.RestartReason a1;
			// The only argument is the restart reason, read as an enum from slot 1.
			checkEnum(l,1,out a1);
			App.Restart(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// DoCleanUp_s, DoPrepare_s, DoAfterDownLoad_s and DepositLoad_s take nothing from Lua and
	/// report only the success flag. Any required order among them is not enforced here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoCleanUp_s(IntPtr l) {
		try {
			App.DoCleanUp();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoPrepare_s(IntPtr l) {
		try {
			App.DoPrepare();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoAfterDownLoad_s(IntPtr l) {
		try {
			App.DoAfterDownLoad();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DepositLoad_s(IntPtr l) {
		try {
			App.DepositLoad();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Update_s(IntPtr l) {
		try {
			App.Update();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LateUpdate_s(IntPtr l) {
		try {
			App.LateUpdate();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnApplicationPause_s(IntPtr l) {
		try {
			bool a1;
			// The pause flag is read as a bool from slot 1 before App.OnApplicationPause is
			// called.
			checkType(l,1,out a1);
			App.OnApplicationPause(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlatformSdkLoginCor_s(IntPtr l) {
		try {
			// The call's return value is pushed after the flag, giving two results.
			var ret=App.PlatformSdkLoginCor();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// EmptyPlatformBotLogin_s and EmptyPlatformLogin_s both take no arguments; which one Lua calls
	/// selects the App login path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EmptyPlatformBotLogin_s(IntPtr l) {
		try {
			App.EmptyPlatformBotLogin();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EmptyPlatformLogin_s(IntPtr l) {
		try {
			App.EmptyPlatformLogin();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// OnAndroidEscape_s, OnApplicationQuit_s and OnGUI_s forward the named App handlers and return
	/// only the flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnAndroidEscape_s(IntPtr l) {
		try {
			App.OnAndroidEscape();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnApplicationQuit_s(IntPtr l) {
		try {
			App.OnApplicationQuit();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnGUI_s(IntPtr l) {
		try {
			App.OnGUI();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HandleAppLog_s(IntPtr l) {
		// Slots 1 to 3 hold two strings and a UnityEngine.LogType. This has the same shape as
		// Unity's log callback: message, stack trace, type.
		try {
			string a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			UnityEngine.LogType a3;
			checkEnum(l,3,out a3);
			App.HandleAppLog(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DeleteAllLogFiles_s(IntPtr l) {
		try {
			// Takes no arguments; which files are removed is decided inside App.DeleteAllLogFiles.
			App.DeleteAllLogFiles();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_first_enter_scene_time_stamp(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.first_enter_scene_time_stamp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_first_enter_scene_time_stamp(IntPtr l) {
		try {
			int v;
			// Static setters read the new value from slot 2, not slot 1. Here it must convert to
			// int.
			checkType(l,2,out v);
			App.first_enter_scene_time_stamp=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GameObjectMgr(IntPtr l) {
		try {
			pushValue(l,true);
			// GameObjectMgr has a getter only; reg registers no setter for it.
			pushValue(l,App.GameObjectMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FileMirror(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.FileMirror);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_FileMirror(IntPtr l) {
		try {
			FileMirror v;
			// FileMirror, NewFileMgr and ResMgr have setters, so Lua can replace those App
			// instances outright.
			checkType(l,2,out v);
			App.FileMirror=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NewFileMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.NewFileMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_NewFileMgr(IntPtr l) {
		try {
			NewFileManager v;
			checkType(l,2,out v);
			App.NewFileMgr=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ResMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.ResMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ResMgr(IntPtr l) {
		try {
			ResMgr v;
			checkType(l,2,out v);
			App.ResMgr=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FileOperateMgr(IntPtr l) {
		try {
			pushValue(l,true);
			// FileOperateMgr, TaskMgr and UIAnimMgr are read-only from Lua, like most of the
			// managers below.
			pushValue(l,App.FileOperateMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TaskMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.TaskMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UIAnimMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.UIAnimMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GUIMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.GUIMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GUIMgr(IntPtr l) {
		try {
			GUIMgr v;
			checkType(l,2,out v);
			// GUIMgr is one of the few managers Lua may assign; the new object replaces
			// App.GUIMgr.
			App.GUIMgr=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SceneMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.SceneMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EventMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.EventMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_EventMgr(IntPtr l) {
		try {
			EventKit.EventMgr v;
			checkType(l,2,out v);
			// The value must convert to EventKit.EventMgr; assigning it replaces App.EventMgr for
			// every later reader.
			App.EventMgr=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UpdateMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.UpdateMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DownloadMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.DownloadMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GDSMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.GDSMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_InputMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.InputMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SoundMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.SoundMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SoundRecordMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.SoundRecordMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_VoiceTalkPlayMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.VoiceTalkPlayMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_VoiceMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.VoiceMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_StatisticsMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.StatisticsMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MainGo(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.MainGo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Game(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.Game);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ProxyMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.ProxyMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SocketMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.SocketMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GameSettingMgr(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.GameSettingMgr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GameObjectPool(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.GameObjectPool);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GameFormula(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.GameFormula);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CommonCfg(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.CommonCfg);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsCloudMaskRunning(IntPtr l) {
		try {
			pushValue(l,true);
			// Reports the cloud mask state as a value. CreateCloudMask_s is the only call here
			// that starts it.
			pushValue(l,App.IsCloudMaskRunning);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DumpPipe(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,App.DumpPipe);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Methods are registered under their wrapper names. Property entries pass the name, the
	/// getter, an optional setter and false for a static member.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"App");
		addMember(l,CreateCloudMask_s);
		addMember(l,Init_s);
		addMember(l,FileDepInit_s);
		addMember(l,ShowConnectServerErrorConfirm_s);
		addMember(l,ShowRestartConfirm_s);
		addMember(l,ShowConfirm_s);
		addMember(l,Quit_s);
		addMember(l,Restart_s);
		addMember(l,DoCleanUp_s);
		addMember(l,DoPrepare_s);
		addMember(l,DoAfterDownLoad_s);
		addMember(l,DepositLoad_s);
		addMember(l,Update_s);
		addMember(l,LateUpdate_s);
		addMember(l,OnApplicationPause_s);
		addMember(l,PlatformSdkLoginCor_s);
		addMember(l,EmptyPlatformBotLogin_s);
		addMember(l,EmptyPlatformLogin_s);
		addMember(l,OnAndroidEscape_s);
		addMember(l,OnApplicationQuit_s);
		addMember(l,OnGUI_s);
		addMember(l,HandleAppLog_s);
		addMember(l,DeleteAllLogFiles_s);
		// first_enter_scene_time_stamp is one of the few App values Lua can write.
		addMember(l,"first_enter_scene_time_stamp",get_first_enter_scene_time_stamp,set_first_enter_scene_time_stamp,false);
		// A null setter leaves the property with no assignment path from Lua.
		addMember(l,"GameObjectMgr",get_GameObjectMgr,null,false);
		addMember(l,"FileMirror",get_FileMirror,set_FileMirror,false);
		addMember(l,"NewFileMgr",get_NewFileMgr,set_NewFileMgr,false);
		addMember(l,"ResMgr",get_ResMgr,set_ResMgr,false);
		addMember(l,"FileOperateMgr",get_FileOperateMgr,null,false);
		addMember(l,"TaskMgr",get_TaskMgr,null,false);
		addMember(l,"UIAnimMgr",get_UIAnimMgr,null,false);
		addMember(l,"GUIMgr",get_GUIMgr,set_GUIMgr,false);
		addMember(l,"SceneMgr",get_SceneMgr,null,false);
		addMember(l,"EventMgr",get_EventMgr,set_EventMgr,false);
		addMember(l,"UpdateMgr",get_UpdateMgr,null,false);
		addMember(l,"DownloadMgr",get_DownloadMgr,null,false);
		addMember(l,"GDSMgr",get_GDSMgr,null,false);
		addMember(l,"InputMgr",get_InputMgr,null,false);
		addMember(l,"SoundMgr",get_SoundMgr,null,false);
		addMember(l,"SoundRecordMgr",get_SoundRecordMgr,null,false);
		addMember(l,"VoiceTalkPlayMgr",get_VoiceTalkPlayMgr,null,false);
		addMember(l,"VoiceMgr",get_VoiceMgr,null,false);
		addMember(l,"StatisticsMgr",get_StatisticsMgr,null,false);
		addMember(l,"MainGo",get_MainGo,null,false);
		addMember(l,"Game",get_Game,null,false);
		addMember(l,"ProxyMgr",get_ProxyMgr,null,false);
		addMember(l,"SocketMgr",get_SocketMgr,null,false);
		addMember(l,"GameSettingMgr",get_GameSettingMgr,null,false);
		addMember(l,"GameObjectPool",get_GameObjectPool,null,false);
		addMember(l,"GameFormula",get_GameFormula,null,false);
		addMember(l,"CommonCfg",get_CommonCfg,null,false);
		addMember(l,"IsCloudMaskRunning",get_IsCloudMaskRunning,null,false);
		addMember(l,"DumpPipe",get_DumpPipe,null,false);
		// Passes null for the constructor, so Lua cannot create App; AppEnv, by contrast,
		// registers one.
		createTypeMetatable(l,null, typeof(App));
	}
}
