/*
 * Registers SymmetrySprite for Lua with no members of its own, so it exposes only what is
 * reachable through UISprite.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_SymmetrySprite : LuaObject {
	static public void reg(IntPtr l) {
		getTypeTable(l,"SymmetrySprite");
		createTypeMetatable(l,null, typeof(SymmetrySprite),typeof(UISprite));
	}
}
