/*
 * Gives Lua read-write access to the spriteName field of a LoadTexture object, which the metatable
 * treats as a UITexture subtype. The getter pushes the current string, and the setter reads a
 * string from index 2, after the object at index 1, and assigns it.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_LoadTexture : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_spriteName(IntPtr l) {
		try {
			LoadTexture self=(LoadTexture)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.spriteName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_spriteName(IntPtr l) {
		try {
			LoadTexture self=(LoadTexture)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.spriteName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"LoadTexture");
		addMember(l,"spriteName",get_spriteName,set_spriteName,true);
		createTypeMetatable(l,null, typeof(LoadTexture),typeof(UITexture));
	}
}
