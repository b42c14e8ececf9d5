/*
 * Exposes WebTexture to Lua through its constructor and LoadFromURL. LoadFromURL reads the
 * receiver, a URL string, a bool and a Lua callback converted to Action<Texture2D>, then returns
 * only the success flag.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_WebTexture : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			WebTexture o;
			o=new WebTexture();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadFromURL(IntPtr l) {
		try {
			WebTexture self=(WebTexture)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			bool a2;
			checkType(l,3,out a2);
			System.Action<UnityEngine.Texture2D> a3;
			LuaDelegation.checkDelegate(l,4,out a3);
			self.LoadFromURL(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"WebTexture");
		addMember(l,LoadFromURL);
		// UITexture is passed as the second type, so the metatable is built with it as
		// WebTexture's parent.
		createTypeMetatable(l,constructor, typeof(WebTexture),typeof(UITexture));
	}
}
