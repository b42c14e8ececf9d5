/*
 * Registers UIWidgetContainer for Lua with no members of its own, only MonoBehaviour named as
 * parent type.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIWidgetContainer : LuaObject {
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIWidgetContainer");
		createTypeMetatable(l,null, typeof(UIWidgetContainer),typeof(UnityEngine.MonoBehaviour));
	}
}
