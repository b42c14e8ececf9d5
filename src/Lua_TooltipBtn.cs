/*
 * Gives Lua read and write access to the tooltip and msg fields of TooltipBtn. The getters push
 * true and then the field; the setters push only true. reg passes null as the constructor, so Lua
 * code cannot create a TooltipBtn and must be handed one. MonoBehaviour is named as its base type.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_TooltipBtn : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_tooltip(IntPtr l) {
		try {
			TooltipBtn self=(TooltipBtn)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.tooltip);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_tooltip(IntPtr l) {
		try {
			TooltipBtn self=(TooltipBtn)checkSelf(l);
			Tooltip v;
			// Setters read the new value from position 2 because position 1 is the object itself.
			checkType(l,2,out v);
			self.tooltip=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_msg(IntPtr l) {
		try {
			TooltipBtn self=(TooltipBtn)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.msg);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_msg(IntPtr l) {
		try {
			TooltipBtn self=(TooltipBtn)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.msg=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"TooltipBtn");
		addMember(l,"tooltip",get_tooltip,set_tooltip,true);
		addMember(l,"msg",get_msg,set_msg,true);
		createTypeMetatable(l,null, typeof(TooltipBtn),typeof(UnityEngine.MonoBehaviour));
	}
}
