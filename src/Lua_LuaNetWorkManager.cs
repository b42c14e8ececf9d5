/*
 * Lets Lua send a request through the static LuaNetWorkManager.SendRequest, reading a
 * common.RequestId enum, a byte array and a bool from stack indexes 1 to 3. A constructor is also
 * registered, so Lua can create LuaNetWorkManager instances.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_LuaNetWorkManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new LuaNetWorkManager();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendRequest_s(IntPtr l) {
		try {
			common.RequestId a1;
			checkEnum(l,1,out a1);
			byte[] a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			LuaNetWorkManager.SendRequest(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"LuaNetWorkManager");
		addMember(l,SendRequest_s);
		createTypeMetatable(l,constructor, typeof(LuaNetWorkManager));
	}
}
