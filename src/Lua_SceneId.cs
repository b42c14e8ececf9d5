/*
 * Publishes the SceneId enumeration to Lua as a table named SceneId, mapping each member name to
 * its integer value so scripts can compare scene ids as plain numbers.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_SceneId : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"SceneId");
		addMember(l,(int)SceneId.scn_loading,"scn_loading");
		addMember(l,(int)SceneId.scn_city,"scn_city");
		addMember(l,(int)SceneId.scn_pvp_city,"scn_pvp_city");
		addMember(l,(int)SceneId.scn_pve_wild,"scn_pve_wild");
		addMember(l,(int)SceneId.scn_map,"scn_map");
		addMember(l,(int)SceneId.scn_mapeditor,"scn_mapeditor");
		addMember(l,(int)SceneId.scn_pvp_wild,"scn_pvp_wild");
		addMember(l,(int)SceneId.scn_outer_city,"scn_outer_city");
		addMember(l,(int)SceneId.scn_pvp_arena,"scn_pvp_arena");
		// getEnumTable left the table on the stack, and popping it here leaves the stack balanced
		// for the next registration.
		LuaDLL.lua_pop(l, 1);
	}
}
