/*
 * Publishes the PlayerIconType enum to Lua as a table mapping Head and Middle to their integer
 * values.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_PlayerIconType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"PlayerIconType");
		addMember(l,(int)PlayerIconType.Head,"Head");
		addMember(l,(int)PlayerIconType.Middle,"Middle");
		LuaDLL.lua_pop(l, 1);
	}
}
