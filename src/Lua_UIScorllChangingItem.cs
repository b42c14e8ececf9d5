/*
 * Gives Lua access to the updateHandler callback of UIScorllChangingItem, a delegate taking a
 * Transform and a float. The setter converts the Lua value in slot 2 into that delegate with
 * LuaDelegation.checkDelegate and assigns it, replacing any earlier handler.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIScorllChangingItem : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_updateHandler(IntPtr l) {
		try {
			UIScorllChangingItem self=(UIScorllChangingItem)checkSelf(l);
			pushValue(l,true);
			// The stored delegate is pushed as is.
			pushValue(l,self.updateHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_updateHandler(IntPtr l) {
		try {
			UIScorllChangingItem self=(UIScorllChangingItem)checkSelf(l);
			System.Action<UnityEngine.Transform, float> v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.updateHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIScorllChangingItem");
		addMember(l,"updateHandler",get_updateHandler,set_updateHandler,true);
		createTypeMetatable(l,null, typeof(UIScorllChangingItem),typeof(UnityEngine.MonoBehaviour));
	}
}
