using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_MapColorHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetTexture(IntPtr l) {
		try {
			MapColorHelper self=(MapColorHelper)checkSelf(l);
			self.SetTexture();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"MapColorHelper");
		addMember(l,SetTexture);
		createTypeMetatable(l,null, typeof(MapColorHelper),typeof(UnityEngine.MonoBehaviour));
	}
}
