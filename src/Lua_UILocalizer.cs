/*
 * Exposes the static UILocalizer.LocalizeByName to Lua. Because no self object is involved, the
 * wrapper reads the Transform from slot 1, and reg registers only that function.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UILocalizer : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LocalizeByName_s(IntPtr l) {
		try {
			UnityEngine.Transform a1;
			checkType(l,1,out a1);
			UILocalizer.LocalizeByName(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UILocalizer");
		addMember(l,LocalizeByName_s);
		createTypeMetatable(l,null, typeof(UILocalizer));
	}
}
