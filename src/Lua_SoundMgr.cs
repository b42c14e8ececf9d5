/*
 * Lets Lua scripts drive SoundMgr. Every wrapper takes the SoundMgr instance at stack index 1,
 * converts the remaining arguments, forwards the call to the method of the same name and replies
 * with true plus any return value. Play and Stop each have several C# overloads, so their wrappers
 * check the argument count and types, dispatch to the first overload that fits, and answer false
 * with a message when none does. Exceptions from conversion or from SoundMgr itself become Lua
 * errors through error(l,e).
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_SoundMgr : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayRandomList(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			System.Collections.Generic.List<string> a1;
			// The list of strings is read from index 2; an argument that cannot be converted
			// throws and is reported as a Lua error.
			checkType(l,2,out a1);
			self.PlayRandomList(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayRandomListCo(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			System.Collections.Generic.List<string> a1;
			checkType(l,2,out a1);
			// The C# return value goes back to Lua as the second result, after the success flag.
			var ret=self.PlayRandomListCo(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopRandomListCo(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			// The method takes no arguments, but its return value is still handed back as the
			// second result.
			var ret=self.StopRandomListCo();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Play(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			// argc counts every value on the stack, self included, so a call with four arguments
			// after self gives 5.
			int argc = LuaDLL.lua_gettop(l);
			// This is the four-parameter form: string, float, int and bool, in that order. For
			// example, a name, 0.5, 1 and true lands here.
			if(matchType(l,argc,2,typeof(string),typeof(float),typeof(int),typeof(bool))){
				string a1;
				checkType(l,2,out a1);
				float a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				bool a4;
				checkType(l,5,out a4);
				self.Play(a1,a2,a3,a4);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(bool),typeof(bool),typeof(int),typeof(float),typeof(bool))){
				string a1;
				checkType(l,2,out a1);
				bool a2;
				checkType(l,3,out a2);
				bool a3;
				checkType(l,4,out a3);
				int a4;
				checkType(l,5,out a4);
				float a5;
				checkType(l,6,out a5);
				bool a6;
				checkType(l,7,out a6);
				self.Play(a1,a2,a3,a4,a5,a6);
				pushValue(l,true);
				return 1;
			}
			// This is reached when neither parameter list fits, for example Play called with only
			// a name. Lua then receives false and this message instead of an error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Play to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FadeOut(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.FadeOut(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Stop(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// A single string picks Stop(string); a string followed by an integer falls through to
			// the two-parameter overload below.
			if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				self.Stop(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int))){
				string a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				self.Stop(a1,a2);
				pushValue(l,true);
				return 1;
			}
			// The fallback works as in Play: false plus a message when neither form matches.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Stop to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAllSoundsByName(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			System.Collections.Generic.List<SoundMgr.Sound> a2;
			checkType(l,3,out a2);
			// This call pushes only the success flag back to Lua.
			self.GetAllSoundsByName(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CurrentBgm(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			// CurrentBgm takes no arguments, and its result becomes the second return value.
			var ret=self.CurrentBgm();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsSoundPlaying(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// The name at index 2 is passed through, and the answer follows the success flag.
			var ret=self.IsSoundPlaying(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopAllSoundEffect(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.StopAllSoundEffect();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopAllBgm(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.StopAllBgm();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UpdateAllBgm(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			float a1;
			// A Lua number at index 2 is converted to float before it is passed to the method.
			checkType(l,2,out a1);
			self.UpdateAllBgm(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayBgm(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.PlayBgm(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayCityBgmAndRandomList(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.PlayCityBgmAndRandomList();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayMapBgmAndRandomList(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.PlayMapBgmAndRandomList();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayBattleBgm(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.PlayBattleBgm();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayFteBgm(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.PlayFteBgm();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopAllBgmAndRandomList(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.StopAllBgmAndRandomList();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayVoice(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// A missing or non-string argument at index 2 makes checkType throw, and the script
			// sees a Lua error.
			self.PlayVoice(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopVoice(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.StopVoice();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Pause(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.Pause();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CancelPause(IntPtr l) {
		try {
			SoundMgr self=(SoundMgr)checkSelf(l);
			self.CancelPause();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"SoundMgr");
		addMember(l,PlayRandomList);
		addMember(l,PlayRandomListCo);
		addMember(l,StopRandomListCo);
		addMember(l,Play);
		addMember(l,FadeOut);
		addMember(l,Stop);
		addMember(l,GetAllSoundsByName);
		addMember(l,CurrentBgm);
		addMember(l,IsSoundPlaying);
		addMember(l,StopAllSoundEffect);
		addMember(l,StopAllBgm);
		addMember(l,UpdateAllBgm);
		addMember(l,PlayBgm);
		addMember(l,PlayCityBgmAndRandomList);
		addMember(l,PlayMapBgmAndRandomList);
		addMember(l,PlayBattleBgm);
		addMember(l,PlayFteBgm);
		addMember(l,StopAllBgmAndRandomList);
		addMember(l,PlayVoice);
		addMember(l,StopVoice);
		addMember(l,Pause);
		addMember(l,CancelPause);
		// No constructor is given, so Lua cannot create a SoundMgr itself. MonoBehaviour is linked
		// as the base type of the metatable.
		createTypeMetatable(l,null, typeof(SoundMgr),typeof(UnityEngine.MonoBehaviour));
	}
}
