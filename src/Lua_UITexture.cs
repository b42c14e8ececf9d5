/*
 * Exposes UITexture's texture property to Lua. reg builds the type table; the getter and setter
 * move the value between the Lua stack and the instance, and each one answers with a leading true
 * flag.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UITexture : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mainTexture(IntPtr l) {
		try {
			UITexture self=(UITexture)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.mainTexture);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mainTexture(IntPtr l) {
		try {
			UITexture self=(UITexture)checkSelf(l);
			UnityEngine.Texture v;
			checkType(l,2,out v);
			self.mainTexture=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UITexture");
		addMember(l,"mainTexture",get_mainTexture,set_mainTexture,true);
		// Finishes the metatable, with UIBasicSprite given as the parent type.
		createTypeMetatable(l,null, typeof(UITexture),typeof(UIBasicSprite));
	}
}
