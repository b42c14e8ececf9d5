/*
 * Publishes the DropItemVO.DropStyle values to Lua as a table of name-to-integer entries, so
 * scripts can pass styles to callbacks that read them with checkEnum.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_DropItemVO_DropStyle : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"DropItemVO.DropStyle");
		addMember(l,(int)DropItemVO.DropStyle.CountBelowIcon,"CountBelowIcon");
		addMember(l,(int)DropItemVO.DropStyle.CountBesidesIcon,"CountBesidesIcon");
		addMember(l,(int)DropItemVO.DropStyle.Cost,"Cost");
		addMember(l,(int)DropItemVO.DropStyle.LuckyDraw,"LuckyDraw");
		addMember(l,(int)DropItemVO.DropStyle.NoCount,"NoCount");
		addMember(l,(int)DropItemVO.DropStyle.CountBesidesIconNoScale,"CountBesidesIconNoScale");
		addMember(l,(int)DropItemVO.DropStyle.CountRightBottom,"CountRightBottom");
		addMember(l,(int)DropItemVO.DropStyle.SmallIconWithCountAtRight,"SmallIconWithCountAtRight");
		// Removes the enum table that getEnumTable left on the stack, keeping the Lua stack
		// balanced after registration.
		LuaDLL.lua_pop(l, 1);
	}
}
