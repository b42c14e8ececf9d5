/*
 * Lets Lua scripts construct and drive an EquipmentProxy through static glue functions that the
 * Lua runtime calls with a raw state pointer. Each instance function takes the proxy from stack
 * index 1 with checkSelf and reads further arguments from index 2 onward. It calls the matching C#
 * member, then pushes true followed by any result, and the returned count tells Lua how many
 * values were pushed. Functions ending in _s wrap static members, have no self and read from index
 * 1. reg must run on a Lua state before any of these names exist there.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Preserve keeps Unity's code stripping from removing this class, since it is reached only through
/// registration and not by direct calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_EquipmentProxy : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native Lua code, which ahead-of-time
	/// compiled builds need for every function handed to the runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new EquipmentProxy();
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
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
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
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			self.DoDestroy();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipmentGeneralWear(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			string a1;
			// For a Lua call proxy:GetEquipmentGeneralWear(s), index 1 holds the proxy and index 2
			// holds s, so the string is read from 2.
			checkType(l,2,out a1);
			var ret=self.GetEquipmentGeneralWear(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBestEquipmentNotWear(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			// Takes nothing besides self; the result is pushed after the leading true, which is
			// why the count is 2.
			var ret=self.GetBestEquipmentNotWear();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFragment(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			string a1;
			// GetFragment and the quality, position and compose-count lookups below share one
			// shape: a single string key at index 2 and one pushed result.
			checkType(l,2,out a1);
			var ret=self.GetFragment(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFragmentQuality(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			var ret=self.GetFragmentQuality(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFragmentPosition(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			var ret=self.GetFragmentPosition(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFragmentComposeCount(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			var ret=self.GetFragmentComposeCount(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HasFragmentNotify(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			// Takes no key and reports one result for the proxy as a whole, again as the second
			// returned value.
			var ret=self.HasFragmentNotify();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RqCompose(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			// RqCompose takes no arguments and hands nothing back, so Lua sees only the success
			// flag from this call.
			self.RqCompose();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SaveNewFlags(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			// SaveNewFlags likewise returns only the flag; nothing it stores is reported back
			// through this binding.
			self.SaveNewFlags();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetOwnEquipmentFragmentNumber(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			string a1;
			// The string at index 2 is the only input; the count comes from
			// GetOwnEquipmentFragmentNumber, not from this wrapper.
			checkType(l,2,out a1);
			var ret=self.GetOwnEquipmentFragmentNumber(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipmentCacheData(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			proto_structs.Equipment a1;
			// Reads a proto_structs.Equipment from index 2; GetEquipmentCacheData and
			// GenEquipmentCacheData take the same argument and differ only in the C# member they
			// call.
			checkType(l,2,out a1);
			var ret=self.GetEquipmentCacheData(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GenEquipmentCacheData(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			proto_structs.Equipment a1;
			checkType(l,2,out a1);
			var ret=self.GenEquipmentCacheData(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipmentName_s(IntPtr l) {
		try {
			int a1;
			// This is a static wrapper, so with no self on the stack the int comes from index 1
			// and the EquipmentPostion from index 2, converted by checkEnum.
			checkType(l,1,out a1);
			proto_structs.EquipmentPostion a2;
			checkEnum(l,2,out a2);
			var ret=EquipmentProxy.GetEquipmentName(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipmentDesc_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			proto_structs.EquipmentPostion a2;
			checkEnum(l,2,out a2);
			// The description, fragment name, fragment description and icon name lookups all
			// repeat this int-then-position argument order.
			var ret=EquipmentProxy.GetEquipmentDesc(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipmentFragmentName_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			proto_structs.EquipmentPostion a2;
			checkEnum(l,2,out a2);
			var ret=EquipmentProxy.GetEquipmentFragmentName(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipmentFragmentDesc_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			proto_structs.EquipmentPostion a2;
			checkEnum(l,2,out a2);
			var ret=EquipmentProxy.GetEquipmentFragmentDesc(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipmentIconName_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			proto_structs.EquipmentPostion a2;
			checkEnum(l,2,out a2);
			var ret=EquipmentProxy.GetEquipmentIconName(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipmentFragmentIconName_s(IntPtr l) {
		try {
			proto_structs.EquipmentPostion a1;
			// Unlike the other static lookups, this one takes only the position enum, read at
			// index 1, and no int.
			checkEnum(l,1,out a1);
			var ret=EquipmentProxy.GetEquipmentFragmentIconName(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EquipmentList(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			pushValue(l,true);
			// The getter is registered with a null setter in reg, so Lua can read EquipmentList
			// but no assignment is bound; EquipmentFragmentList is the same.
			pushValue(l,self.EquipmentList);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EquipmentFragmentList(IntPtr l) {
		try {
			EquipmentProxy self=(EquipmentProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.EquipmentFragmentList);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Publishes every wrapper under the EquipmentProxy type table; the _s suffix marks the
		// static functions.
		getTypeTable(l,"EquipmentProxy");
		addMember(l,DoInit);
		addMember(l,DoDestroy);
		addMember(l,GetEquipmentGeneralWear);
		addMember(l,GetBestEquipmentNotWear);
		addMember(l,GetFragment);
		addMember(l,GetFragmentQuality);
		addMember(l,GetFragmentPosition);
		addMember(l,GetFragmentComposeCount);
		addMember(l,HasFragmentNotify);
		addMember(l,RqCompose);
		addMember(l,SaveNewFlags);
		addMember(l,GetOwnEquipmentFragmentNumber);
		addMember(l,GetEquipmentCacheData);
		addMember(l,GenEquipmentCacheData);
		addMember(l,GetEquipmentName_s);
		addMember(l,GetEquipmentDesc_s);
		addMember(l,GetEquipmentFragmentName_s);
		addMember(l,GetEquipmentFragmentDesc_s);
		addMember(l,GetEquipmentIconName_s);
		addMember(l,GetEquipmentFragmentIconName_s);
		addMember(l,"EquipmentList",get_EquipmentList,null,true);
		addMember(l,"EquipmentFragmentList",get_EquipmentFragmentList,null,true);
		// Passing constructor lets Lua create proxies by calling the type, and naming Proxy as the
		// parent type lets lookups continue into Proxy's registered members.
		createTypeMetatable(l,constructor, typeof(EquipmentProxy),typeof(Proxy));
	}
}
