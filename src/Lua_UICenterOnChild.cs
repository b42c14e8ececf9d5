/*
 * Gives Lua access to UICenterOnChild. CenterOn takes a Transform from stack index 2, and the
 * onCenter and centerFilter properties hold callbacks that scripts can read or replace. Setters go
 * through LuaDelegation.checkDelegate, which turns the Lua argument into the matching delegate
 * type, so a Lua function can be stored on the component.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UICenterOnChild : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CenterOn(IntPtr l) {
		try {
			UICenterOnChild self=(UICenterOnChild)checkSelf(l);
			UnityEngine.Transform a1;
			checkType(l,2,out a1);
			// Nothing is pushed besides the flag, so the return count is 1.
			self.CenterOn(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onCenter(IntPtr l) {
		try {
			UICenterOnChild self=(UICenterOnChild)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onCenter);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onCenter(IntPtr l) {
		try {
			UICenterOnChild self=(UICenterOnChild)checkSelf(l);
			UICenterOnChild.OnCenterCallback v;
			LuaDelegation.checkDelegate(l,2,out v);
			// Assignment replaces any previous onCenter handler instead of combining with it.
			self.onCenter=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_centerFilter(IntPtr l) {
		try {
			UICenterOnChild self=(UICenterOnChild)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.centerFilter);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_centerFilter(IntPtr l) {
		try {
			UICenterOnChild self=(UICenterOnChild)checkSelf(l);
			UICenterOnChild.CenterFilter v;
			// centerFilter uses its own delegate type, so the conversion targets
			// UICenterOnChild.CenterFilter rather than OnCenterCallback.
			LuaDelegation.checkDelegate(l,2,out v);
			self.centerFilter=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UICenterOnChild");
		addMember(l,CenterOn);
		addMember(l,"onCenter",get_onCenter,set_onCenter,true);
		addMember(l,"centerFilter",get_centerFilter,set_centerFilter,true);
		// MonoBehaviour as parent exposes the base component members on this type.
		createTypeMetatable(l,null, typeof(UICenterOnChild),typeof(UnityEngine.MonoBehaviour));
	}
}
