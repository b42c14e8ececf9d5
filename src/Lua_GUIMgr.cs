/*
 * Exposes the GUI manager component to Lua scripts. Each static function is a Lua-callable entry
 * point: it takes the Lua state pointer, reads the target GUIMgr from stack slot 1 and its
 * arguments from slot 2 upward, forwards them to the matching GUIMgr member, and pushes the
 * results back. Every entry point replies the same way: a leading true flag, then any return
 * value, and the int it returns is the number of values pushed. Any exception thrown while reading
 * arguments or inside GUIMgr is caught and passed to error, so it never unwinds across the native
 * boundary. reg must run once per Lua state to build the GUIMgr type table, attach every function
 * and property accessor, and link the table to the MonoBehaviour binding so inherited members
 * still resolve.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Preserve keeps Unity's managed code stripping from removing this class, because its members are
/// reached through function pointers handed to Lua rather than through direct C# calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_GUIMgr : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback marks the method as a native-callable LuaCSFunction, which ahead-of-time
	/// compiled builds need for static callbacks; every entry point below carries it for the same
	/// reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetNowFte(IntPtr l) {
		try {
			// checkSelf reads the receiver from slot 1, the object before the colon in
			// gui:SetNowFte(task); if that value is not a GUIMgr, the cast throws and the catch
			// below reports it.
			GUIMgr self=(GUIMgr)checkSelf(l);
			FTETriggerBaseTask a1;
			// Slot 2 holds the first real argument because slot 1 is always the receiver; this
			// offset is the same in every function here.
			checkType(l,2,out a1);
			self.SetNowFte(a1);
			pushValue(l,true);
			// Returns 1 because only the success flag was pushed, as SetNowFte gives nothing back.
			return 1;
		}
		catch(Exception e) {
			// error reports the exception to Lua, and its return value is passed straight through
			// as the result count, so every path still returns a count.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearNowFte(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			self.ClearNowFte();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CreateFTE(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			bool a1;
			// The single flag in slot 2 is passed unchanged to CreateFTE.
			checkType(l,2,out a1);
			self.CreateFTE(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DestroyFTE(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			self.DestroyFTE();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchChrome(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			Chrome.ChromeType a1;
			checkEnum(l,2,out a1);
			System.Action a2;
			// checkDelegate wraps the Lua function in slot 3 as a System.Action, so when GUIMgr
			// invokes the callback, control returns into Lua.
			LuaDelegation.checkDelegate(l,3,out a2);
			bool a3;
			checkType(l,4,out a3);
			self.SwitchChrome(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ContinueLoadChrome(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			self.ContinueLoadChrome();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CloseLuaLayout(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.CloseLuaLayout(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsCityInfoOpen(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			var ret=self.IsCityInfoOpen();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitHUD(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// Whatever InitHUD returns is pushed unchanged as the second value.
			var ret=self.InitHUD();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnEvent(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			EventId a1;
			// The event id is read as a number and cast to EventId.
			checkEnum(l,2,out a1);
			object a2;
			// Slot 3 is read as a plain object, so any Lua value is forwarded as the event payload
			// without a type check here.
			checkType(l,3,out a2);
			self.OnEvent(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RegisterDialogTemplate(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIMgr.GUIDialogTemplateInfo a1;
			checkType(l,2,out a1);
			self.RegisterDialogTemplate(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RegisterDialog(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIMgr.GUIDialogInfo a1;
			checkType(l,2,out a1);
			self.RegisterDialog(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RegisterView(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIMgr.GUIViewInfo a1;
			checkType(l,2,out a1);
			self.RegisterView(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int QueryDialogInfo(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIDialogId a1;
			checkEnum(l,2,out a1);
			var ret=self.QueryDialogInfo(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenDialog(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// lua_gettop counts every value on the stack, the receiver included, so
			// gui:OpenDialog(id, data, opt) gives an argc of 4.
			int argc = LuaDLL.lua_gettop(l);
			// The first test needs exactly three values from slot 2 onward: an id, a payload and a
			// wait option, which means argc 4. It is checked first, so a four-slot call never
			// reaches the five-argument branch.
			if(matchType(l,argc,2,typeof(GUIDialogId),typeof(object),typeof(GUIMgr.GUIDialogWaitOption))){
				GUIDialogId a1;
				checkEnum(l,2,out a1);
				object a2;
				checkType(l,3,out a2);
				GUIMgr.GUIDialogWaitOption a3;
				checkEnum(l,4,out a3);
				self.OpenDialog(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(GUIDialogId),typeof(object),typeof(System.Collections.IEnumerator),typeof(System.Collections.IEnumerator),typeof(GUIMgr.GUIDialogWaitOption))){
				GUIDialogId a1;
				checkEnum(l,2,out a1);
				object a2;
				checkType(l,3,out a2);
				System.Collections.IEnumerator a3;
				checkType(l,4,out a3);
				System.Collections.IEnumerator a4;
				checkType(l,5,out a4);
				GUIMgr.GUIDialogWaitOption a5;
				checkEnum(l,6,out a5);
				self.OpenDialog(a1,a2,a3,a4,a5);
				pushValue(l,true);
				return 1;
			}
			// Reached when neither shape matches, for example gui:OpenDialog(id) with argc 2.
			// GUIMgr is not called; false and a message are pushed, and 2 is returned to cover
			// both values.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function OpenDialog to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CloseDialog(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// A lone argument in slot 2 must convert to GUIDialogCloseRequest for this branch to
			// be taken.
			if(matchType(l,argc,2,typeof(GUIMgr.GUIDialogCloseRequest))){
				GUIMgr.GUIDialogCloseRequest a1;
				checkType(l,2,out a1);
				self.CloseDialog(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(GUIDialogId),typeof(System.Action),typeof(GUIMgr.GUIDialogWaitOption))){
				GUIDialogId a1;
				checkEnum(l,2,out a1);
				System.Action a2;
				LuaDelegation.checkDelegate(l,3,out a2);
				GUIMgr.GUIDialogWaitOption a3;
				checkEnum(l,4,out a3);
				self.CloseDialog(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			// Any other argument count, such as a two-argument call, gets false and a message
			// instead of a call into GUIMgr.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function CloseDialog to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CloseAllDialogs(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			System.Action a1;
			// The Lua function in slot 2 becomes the Action handed to CloseAllDialogs.
			LuaDelegation.checkDelegate(l,2,out a1);
			self.CloseAllDialogs(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCurrentDialog(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// Returns the current dialog as the second value.
			var ret=self.GetCurrentDialog();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetDialog(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIDialogId a1;
			checkEnum(l,2,out a1);
			// The dialog is looked up by the enum id in slot 2 and pushed as the second value.
			var ret=self.GetDialog(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsAnyDialogShowing(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// The boolean answer is the second value, after the success flag.
			var ret=self.IsAnyDialogShowing();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenConfirmation(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			string a1;
			// Reads the message text from slot 2 and a Lua callback from slot 3, in that order.
			checkType(l,2,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.OpenConfirmation(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenStreamConfirm(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			string a1;
			// Uses the same argument layout as OpenConfirmation: a string in slot 2 and a callback
			// in slot 3.
			checkType(l,2,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.OpenStreamConfirm(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenGoldNotEnough(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// Takes no arguments, and only the success flag is pushed.
			self.OpenGoldNotEnough();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PopUpReBuildCityDialog(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// Takes no arguments, and only the success flag is pushed.
			self.PopUpReBuildCityDialog();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsShouldPopComment(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// Only the success flag is pushed after the call.
			self.IsShouldPopComment();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int QueryViewInfo(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIViewId a1;
			checkEnum(l,2,out a1);
			// Looks up view info by the GUIViewId in slot 2 and returns the result as the second
			// value.
			var ret=self.QueryViewInfo(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddSubviewCoroutine(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIView a1;
			// Reads six inputs from slots 2 to 7: a GUIView, a GameObject, a view id, a Vector3, a
			// callback that receives a GUIView, and then any trailing values.
			checkType(l,2,out a1);
			UnityEngine.GameObject a2;
			checkType(l,3,out a2);
			GUIViewId a3;
			checkEnum(l,4,out a3);
			UnityEngine.Vector3 a4;
			checkType(l,5,out a4);
			System.Action<GUIView> a5;
			LuaDelegation.checkDelegate(l,6,out a5);
			object[] a6;
			// checkParams gathers every value from slot 7 to the top of the stack into the object
			// array, so Lua may pass any number of trailing arguments.
			checkParams(l,7,out a6);
			var ret=self.AddSubviewCoroutine(a1,a2,a3,a4,a5,a6);
			pushValue(l,true);
			// The call's result is pushed as the second value; AddSubview below takes the same
			// inputs but pushes only the flag.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddSubview(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIView a1;
			// Uses the same slot layout as AddSubviewCoroutine, so the two functions can be
			// swapped on the Lua side without reordering arguments.
			checkType(l,2,out a1);
			UnityEngine.GameObject a2;
			checkType(l,3,out a2);
			GUIViewId a3;
			checkEnum(l,4,out a3);
			UnityEngine.Vector3 a4;
			checkType(l,5,out a4);
			System.Action<GUIView> a5;
			LuaDelegation.checkDelegate(l,6,out a5);
			object[] a6;
			checkParams(l,7,out a6);
			self.AddSubview(a1,a2,a3,a4,a5,a6);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RmvSubview(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIView a1;
			// Reads the view from slot 2 and the id of the subview to remove from slot 3.
			checkType(l,2,out a1);
			GUIViewId a2;
			checkEnum(l,3,out a2);
			self.RmvSubview(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RmvAllSubviews(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIView a1;
			checkType(l,2,out a1);
			bool a2;
			// Reads a bool in slot 3 after the view; the coroutine variant below takes no such
			// flag.
			checkType(l,3,out a2);
			self.RmvAllSubviews(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RmvAllSubviewsCoroutine(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIView a1;
			checkType(l,2,out a1);
			// Takes only the view, and pushes the call's result as the second value.
			var ret=self.RmvAllSubviewsCoroutine(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RmAllMediators(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// Takes no arguments and pushes only the flag.
			self.RmAllMediators();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenLoginView(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// Takes no arguments and pushes only the flag.
			self.OpenLoginView();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DestoryLoginView(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// The Lua name matches the C# name exactly, spelling included, because reg registers
			// functions by name.
			self.DestoryLoginView();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowSceneSwitcher(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			SceneSwitcher.SceneSwitcherType a1;
			// The switcher type is read as a number from slot 2 and cast to
			// SceneSwitcher.SceneSwitcherType; a bool follows in slot 3.
			checkEnum(l,2,out a1);
			bool a2;
			checkType(l,3,out a2);
			self.ShowSceneSwitcher(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideSwitcher(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// Takes no arguments and pushes only the flag.
			self.HideSwitcher();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowScreenLoading(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			bool a1;
			// The bool in slot 2 is forwarded unchanged.
			checkType(l,2,out a1);
			self.ShowScreenLoading(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ExecMouseDisabledTask(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			System.Collections.IEnumerator a1;
			// Slot 2 must convert to System.Collections.IEnumerator, and the call's result is
			// returned to Lua as the second value.
			checkType(l,2,out a1);
			var ret=self.ExecMouseDisabledTask(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetViewCameraActive(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			bool a1;
			checkType(l,2,out a1);
			// The bool in slot 2 is forwarded unchanged.
			self.SetViewCameraActive(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Is3DTouchEnabled(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// The boolean answer is the second value.
			var ret=self.Is3DTouchEnabled();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LogicPosToPixelPos(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.Vector2 a1;
			// A Vector2 is read from slot 2, and the converted position is pushed as the second
			// value.
			checkType(l,2,out a1);
			var ret=self.LogicPosToPixelPos(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetClickFrequencyLimitation(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			float a1;
			// The Lua number in slot 2 is read as a float before it is passed on.
			checkType(l,2,out a1);
			self.SetClickFrequencyLimitation(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TriggerSingleClick(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIMgr.SingleClickTriggerType a1;
			// Reads the trigger type as a number in slot 2 and a Lua callback in slot 3.
			checkEnum(l,2,out a1);
			System.Action a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.TriggerSingleClick(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowTextToaster(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			string a1;
			// Reads three arguments in order: text in slot 2, a float in slot 3 and a bool in slot
			// 4.
			checkType(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			bool a3;
			checkType(l,4,out a3);
			self.ShowTextToaster(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowToaster(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			Toaster.ToasterInfo a1;
			// Takes a Toaster.ToasterInfo object in slot 2 and a bool in slot 3.
			checkType(l,2,out a1);
			bool a2;
			checkType(l,3,out a2);
			self.ShowToaster(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideToaster(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			Toaster.ToasterType a1;
			// Only the toaster type is read, as a number cast to Toaster.ToasterType.
			checkEnum(l,2,out a1);
			self.HideToaster(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsShowQuestToaster(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			// The boolean answer is the second value.
			var ret=self.IsShowQuestToaster();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetPlayerLevelup(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			bool a1;
			// The bool in slot 2 is forwarded unchanged.
			checkType(l,2,out a1);
			self.SetPlayerLevelup(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RegisterDragController(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			// Every drag-and-drop entry point below starts with a DragDropController.DragType read
			// as a number from slot 2; here the controller object follows in slot 3.
			checkEnum(l,2,out a1);
			DragDropController a2;
			checkType(l,3,out a2);
			self.RegisterDragController(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddDraggable(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			checkEnum(l,2,out a1);
			IDraggable a2;
			// Slot 3 must convert to the IDraggable interface.
			checkType(l,3,out a2);
			self.AddDraggable(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddDropable(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			checkEnum(l,2,out a1);
			IDroppable a2;
			// Slot 3 must convert to the IDroppable interface.
			checkType(l,3,out a2);
			self.AddDropable(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddDragListener(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			checkEnum(l,2,out a1);
			DragDropController.DragHandler a2;
			// The Lua function in slot 3 is wrapped as a DragDropController.DragHandler.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.AddDragListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RmvDragListener(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			checkEnum(l,2,out a1);
			DragDropController.DragHandler a2;
			// The handler is read the same way as in AddDragListener, then passed to the removal
			// call.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RmvDragListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddDropListener(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			checkEnum(l,2,out a1);
			DragDropController.DropHandler a2;
			// The Lua function in slot 3 is wrapped as a DragDropController.DropHandler.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.AddDropListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RmvDropListener(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			checkEnum(l,2,out a1);
			DragDropController.DropHandler a2;
			// The handler is read the same way as in AddDropListener, then passed to the removal
			// call.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RmvDropListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddLockListener(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			checkEnum(l,2,out a1);
			System.Action a2;
			// The lock listener is a plain Action built from the Lua function in slot 3.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.AddLockListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RmvLockListener(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			checkEnum(l,2,out a1);
			System.Action a2;
			// The listener is read the same way as in AddLockListener, then passed to the removal
			// call.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RmvLockListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LockDragController(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			// Only the drag type is read; no other arguments are used.
			checkEnum(l,2,out a1);
			self.LockDragController(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnlockDragController(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			// Only the drag type is read; no other arguments are used.
			checkEnum(l,2,out a1);
			self.UnlockDragController(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearDragController(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			DragDropController.DragType a1;
			// Only the drag type is read; no other arguments are used.
			checkEnum(l,2,out a1);
			self.ClearDragController(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Chrome(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Chrome);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MainChrome(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			// MainChrome is also read-only from Lua; reg gives it a null setter.
			pushValue(l,self.MainChrome);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_uiRoot(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.uiRoot);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_uiRoot(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			GUIAnchor v;
			checkType(l,2,out v);
			self.uiRoot=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_chromeContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.chromeContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_chromeContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			// Each container setter expects a UnityEngine.GameObject in slot 2 and overwrites the
			// field with it.
			checkType(l,2,out v);
			self.chromeContainer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_dialogContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dialogContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dialogContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.dialogContainer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_hudContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.hudContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_hudContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.hudContainer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_toasterContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.toasterContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_toasterContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.toasterContainer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_upperToasterContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.upperToasterContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_upperToasterContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			// Same assignment pattern as the other container setters.
			self.upperToasterContainer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_switcherContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.switcherContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_switcherContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.switcherContainer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fteContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.fteContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fteContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.fteContainer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_dragContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dragContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dragContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.dragContainer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_screenLoading(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.screenLoading);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_screenLoading(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.screenLoading=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mouseBlocker(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.mouseBlocker);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mouseBlocker(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			// Same assignment pattern; the mouse blocker is stored as a GameObject.
			self.mouseBlocker=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_currentCamera(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.currentCamera);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_currentCamera(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UICamera v;
			// The value in slot 2 must convert to UICamera, not to a plain Camera.
			checkType(l,2,out v);
			self.currentCamera=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_viewCamera(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.viewCamera);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_viewCamera(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			UnityEngine.Camera v;
			// Unlike currentCamera, this setter takes a UnityEngine.Camera.
			checkType(l,2,out v);
			self.viewCamera=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_designHeight(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.designHeight);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_designHeight(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			float v;
			// The Lua number is stored as a float.
			checkType(l,2,out v);
			self.designHeight=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_uiContainer(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.uiContainer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CitySceneLoadedHandler(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CitySceneLoadedHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_CitySceneLoadedHandler(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			System.Action v;
			// The Lua function becomes a new Action assigned with =, so it replaces any handler
			// set before rather than adding to it.
			LuaDelegation.checkDelegate(l,2,out v);
			self.CitySceneLoadedHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MouseEnabled(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MouseEnabled);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MouseEnabled(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			bool v;
			// The bool in slot 2 is assigned to MouseEnabled.
			checkType(l,2,out v);
			self.MouseEnabled=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ScreenSize(IntPtr l) {
		try {
			GUIMgr self=(GUIMgr)checkSelf(l);
			pushValue(l,true);
			// ScreenSize is read-only from Lua; its value is pushed as the second value.
			pushValue(l,self.ScreenSize);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Builds the Lua-side type for GUIMgr. The order is fixed: open the table, add every member,
	/// then close it with the metatable.
	/// </summary>
	static public void reg(IntPtr l) {
		// getTypeTable opens the table named GUIMgr, which the following addMember calls fill.
		getTypeTable(l,"GUIMgr");
		// Methods are registered under their C# names, so the Lua name equals the function name
		// here. A new entry point is unreachable from Lua until it is added to this list.
		addMember(l,SetNowFte);
		addMember(l,ClearNowFte);
		addMember(l,CreateFTE);
		addMember(l,DestroyFTE);
		addMember(l,SwitchChrome);
		addMember(l,ContinueLoadChrome);
		addMember(l,CloseLuaLayout);
		addMember(l,IsCityInfoOpen);
		addMember(l,InitHUD);
		addMember(l,OnEvent);
		addMember(l,RegisterDialogTemplate);
		addMember(l,RegisterDialog);
		addMember(l,RegisterView);
		addMember(l,QueryDialogInfo);
		addMember(l,OpenDialog);
		addMember(l,CloseDialog);
		addMember(l,CloseAllDialogs);
		addMember(l,GetCurrentDialog);
		addMember(l,GetDialog);
		addMember(l,IsAnyDialogShowing);
		addMember(l,OpenConfirmation);
		addMember(l,OpenStreamConfirm);
		addMember(l,OpenGoldNotEnough);
		addMember(l,PopUpReBuildCityDialog);
		addMember(l,IsShouldPopComment);
		addMember(l,QueryViewInfo);
		addMember(l,AddSubviewCoroutine);
		addMember(l,AddSubview);
		addMember(l,RmvSubview);
		addMember(l,RmvAllSubviews);
		addMember(l,RmvAllSubviewsCoroutine);
		addMember(l,RmAllMediators);
		addMember(l,OpenLoginView);
		addMember(l,DestoryLoginView);
		addMember(l,ShowSceneSwitcher);
		addMember(l,HideSwitcher);
		addMember(l,ShowScreenLoading);
		addMember(l,ExecMouseDisabledTask);
		addMember(l,SetViewCameraActive);
		addMember(l,Is3DTouchEnabled);
		addMember(l,LogicPosToPixelPos);
		addMember(l,SetClickFrequencyLimitation);
		addMember(l,TriggerSingleClick);
		addMember(l,ShowTextToaster);
		addMember(l,ShowToaster);
		addMember(l,HideToaster);
		addMember(l,IsShowQuestToaster);
		addMember(l,SetPlayerLevelup);
		addMember(l,RegisterDragController);
		addMember(l,AddDraggable);
		addMember(l,AddDropable);
		addMember(l,AddDragListener);
		addMember(l,RmvDragListener);
		addMember(l,AddDropListener);
		addMember(l,RmvDropListener);
		addMember(l,AddLockListener);
		addMember(l,RmvLockListener);
		addMember(l,LockDragController);
		addMember(l,UnlockDragController);
		addMember(l,ClearDragController);
		// A property entry gives a Lua name, a getter, and a setter or null; null leaves Lua
		// without a setter. The final true marks the property as an instance member read through a
		// GUIMgr object.
		addMember(l,"Chrome",get_Chrome,null,true);
		addMember(l,"MainChrome",get_MainChrome,null,true);
		addMember(l,"uiRoot",get_uiRoot,set_uiRoot,true);
		addMember(l,"chromeContainer",get_chromeContainer,set_chromeContainer,true);
		addMember(l,"dialogContainer",get_dialogContainer,set_dialogContainer,true);
		addMember(l,"hudContainer",get_hudContainer,set_hudContainer,true);
		addMember(l,"toasterContainer",get_toasterContainer,set_toasterContainer,true);
		addMember(l,"upperToasterContainer",get_upperToasterContainer,set_upperToasterContainer,true);
		addMember(l,"switcherContainer",get_switcherContainer,set_switcherContainer,true);
		addMember(l,"fteContainer",get_fteContainer,set_fteContainer,true);
		addMember(l,"dragContainer",get_dragContainer,set_dragContainer,true);
		addMember(l,"screenLoading",get_screenLoading,set_screenLoading,true);
		addMember(l,"mouseBlocker",get_mouseBlocker,set_mouseBlocker,true);
		addMember(l,"currentCamera",get_currentCamera,set_currentCamera,true);
		addMember(l,"viewCamera",get_viewCamera,set_viewCamera,true);
		addMember(l,"designHeight",get_designHeight,set_designHeight,true);
		// uiContainer, like Chrome, MainChrome and ScreenSize, has no setter registered.
		addMember(l,"uiContainer",get_uiContainer,null,true);
		addMember(l,"CitySceneLoadedHandler",get_CitySceneLoadedHandler,set_CitySceneLoadedHandler,true);
		addMember(l,"MouseEnabled",get_MouseEnabled,set_MouseEnabled,true);
		addMember(l,"ScreenSize",get_ScreenSize,null,true);
		// createTypeMetatable binds the finished table to typeof(GUIMgr) and names MonoBehaviour
		// as its parent, so a lookup not found here continues into the MonoBehaviour binding. It
		// must come after every addMember.
		createTypeMetatable(l,null, typeof(GUIMgr),typeof(UnityEngine.MonoBehaviour));
	}
}
