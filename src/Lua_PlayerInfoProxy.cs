/*
 * Binds PlayerInfoProxy for Lua. Instance methods take the proxy from slot 1 via checkSelf and
 * their arguments from slot 2 onward. The _s method and the ReanmeCostGold getter are static: one
 * reads from slot 1 and the other reads nothing. Each wrapper pushes true first, then any result,
 * and returns the number of values pushed. reg registers the entries, exposes ReanmeCostGold as a
 * read-only static property, and names Proxy as the parent type.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_PlayerInfoProxy : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new PlayerInfoProxy();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoInit(IntPtr l) {
		try {
			PlayerInfoProxy self=(PlayerInfoProxy)checkSelf(l);
			self.DoInit();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoDestroy(IntPtr l) {
		try {
			PlayerInfoProxy self=(PlayerInfoProxy)checkSelf(l);
			self.DoDestroy();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlayerIconSpriteName(IntPtr l) {
		try {
			PlayerInfoProxy self=(PlayerInfoProxy)checkSelf(l);
			PlayerIconType a1;
			// checkEnum converts the Lua value at slot 2 into a PlayerIconType. Lua sees the Head
			// and Middle values through the PlayerIconType enum table.
			checkEnum(l,2,out a1);
			string a2;
			checkType(l,3,out a2);
			var ret=self.GetPlayerIconSpriteName(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCampSmallIcon_s(IntPtr l) {
		try {
			proto_structs.CampType a1;
			// As a static wrapper, GetCampSmallIcon_s reads the CampType enum from slot 1 rather
			// than slot 2.
			checkEnum(l,1,out a1);
			var ret=PlayerInfoProxy.GetCampSmallIcon(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Rename(IntPtr l) {
		try {
			PlayerInfoProxy self=(PlayerInfoProxy)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			// The Lua function at slot 3 is wrapped as a SocketMgr.SuccessCallback delegate before
			// Rename runs, so the name at slot 2 and the callback are passed together.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.Rename(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckName(IntPtr l) {
		try {
			PlayerInfoProxy self=(PlayerInfoProxy)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.CheckName(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlayerDetailInfo(IntPtr l) {
		try {
			PlayerInfoProxy self=(PlayerInfoProxy)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// GetPlayerDetailInfo and GetPlayerSimpleInfo push only the success flag, so Lua gets
			// no value back from these calls.
			self.GetPlayerDetailInfo(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlayerSimpleInfo(IntPtr l) {
		try {
			PlayerInfoProxy self=(PlayerInfoProxy)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.GetPlayerSimpleInfo(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ReanmeCostGold(IntPtr l) {
		try {
			pushValue(l,true);
			// The static field is read without checkSelf, so no instance is needed in slot 1.
			pushValue(l,PlayerInfoProxy.ReanmeCostGold);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"PlayerInfoProxy");
		addMember(l,DoInit);
		addMember(l,DoDestroy);
		addMember(l,GetPlayerIconSpriteName);
		addMember(l,GetCampSmallIcon_s);
		addMember(l,Rename);
		addMember(l,CheckName);
		addMember(l,GetPlayerDetailInfo);
		addMember(l,GetPlayerSimpleInfo);
		// The null setter and the false flag register ReanmeCostGold as a static, read-only
		// property; an assignment from Lua has no setter to reach.
		addMember(l,"ReanmeCostGold",get_ReanmeCostGold,null,false);
		createTypeMetatable(l,constructor, typeof(PlayerInfoProxy),typeof(Proxy));
	}
}
