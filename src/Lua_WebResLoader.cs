/*
 * Exposes WebResLoader to Lua through SLua. reg fills the WebResLoader type table with Load,
 * Recycle, the static GetInstance and three string path properties, then builds the metatable that
 * binds the constructor. Each wrapper reads its arguments off the Lua stack, calls the matching C#
 * member and pushes true ahead of any result. An exception is caught and turned into an error
 * return.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_WebResLoader : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			WebResLoader o;
			o=new WebResLoader();
			// The leading true is the success flag, so the count of 2 covers the flag plus the new
			// object.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Load(IntPtr l) {
		try {
			// Argument 1 is the receiver, so call arguments start at index 2.
			WebResLoader self=(WebResLoader)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			System.Action<UnityEngine.Object> a2;
			// The Lua value at index 3 is converted into the Action<UnityEngine.Object> passed to
			// Load.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.Load(a1,a2);
			pushValue(l,true);
			// Load returns nothing, so only the flag is returned.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Recycle(IntPtr l) {
		try {
			WebResLoader self=(WebResLoader)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.Recycle(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetInstance_s(IntPtr l) {
		try {
			System.Type a1;
			// GetInstance is static, so there is no receiver and the Type comes from index 1.
			checkType(l,1,out a1);
			WebResLoader o;
			o=WebResLoader.GetInstance(a1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_OTHER_PATH(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,WebResLoader.OTHER_PATH);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OTHER_PATH(IntPtr l) {
		try {
			string v;
			// The new value sits at index 2, after the table the property is set on.
			checkType(l,2,out v);
			WebResLoader.OTHER_PATH=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TEXTURE_PATH(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,WebResLoader.TEXTURE_PATH);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TEXTURE_PATH(IntPtr l) {
		try {
			string v;
			checkType(l,2,out v);
			WebResLoader.TEXTURE_PATH=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AUDIO_PATH(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,WebResLoader.AUDIO_PATH);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AUDIO_PATH(IntPtr l) {
		try {
			string v;
			checkType(l,2,out v);
			WebResLoader.AUDIO_PATH=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"WebResLoader");
		addMember(l,Load);
		addMember(l,Recycle);
		addMember(l,GetInstance_s);
		// Each path property pairs a getter that returns the flag and the value with a setter that
		// returns only the flag.
		addMember(l,"OTHER_PATH",get_OTHER_PATH,set_OTHER_PATH,false);
		addMember(l,"TEXTURE_PATH",get_TEXTURE_PATH,set_TEXTURE_PATH,false);
		addMember(l,"AUDIO_PATH",get_AUDIO_PATH,set_AUDIO_PATH,false);
		// This call comes after all members have been added to the table opened by getTypeTable.
		createTypeMetatable(l,constructor, typeof(WebResLoader));
	}
}
