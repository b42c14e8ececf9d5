/*
 * Exposes SortingOrderOffset to Lua as a SyncOffset call plus an integer Offset that can be read
 * and written, using the same convention as the other wrappers: the success flag comes first.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_SortingOrderOffset : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SyncOffset(IntPtr l) {
		try {
			SortingOrderOffset self=(SortingOrderOffset)checkSelf(l);
			self.SyncOffset();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Offset(IntPtr l) {
		try {
			SortingOrderOffset self=(SortingOrderOffset)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Offset);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Offset(IntPtr l) {
		try {
			SortingOrderOffset self=(SortingOrderOffset)checkSelf(l);
			int v;
			// The value at index 2 is read as an int; a non-numeric argument throws, and
			// error(l,e) reports it to Lua.
			checkType(l,2,out v);
			self.Offset=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"SortingOrderOffset");
		addMember(l,SyncOffset);
		// Both a getter and a setter are given, so Lua can assign Offset as well as read it.
		addMember(l,"Offset",get_Offset,set_Offset,true);
		createTypeMetatable(l,null, typeof(SortingOrderOffset),typeof(UnityEngine.MonoBehaviour));
	}
}
