/*
 * Registers UISlider with no members of its own, chaining it to the UIProgressBar binding for
 * everything Lua can reach.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UISlider : LuaObject {
	static public void reg(IntPtr l) {
		getTypeTable(l,"UISlider");
		createTypeMetatable(l,null, typeof(UISlider),typeof(UIProgressBar));
	}
}
