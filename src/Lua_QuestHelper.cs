/*
 * Exposes the static QuestHelper functions to Lua, plus a constructor. Each wrapper reads its
 * arguments from slot 1 upward, calls the matching static method, then pushes true and any result.
 * Void calls return 1 value and lookups return 2. reg registers every wrapper on the QuestHelper
 * table.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_QuestHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o=new QuestHelper();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQuestNameByID_s(IntPtr l) {
		try {
			int a1;
			// GetQuestNameByID takes an int id, while GetQuestProgress_s, GuideQuest_s and
			// ClaimQuest_s read their id as a uint.
			checkType(l,1,out a1);
			var ret=QuestHelper.GetQuestNameByID(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQuestName_s(IntPtr l) {
		try {
			GDSKit.quest a1;
			// GetQuestName_s and GetQuestDescription_s need the GDSKit.quest object itself at slot
			// 1, not its id.
			checkType(l,1,out a1);
			var ret=QuestHelper.GetQuestName(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQuestDescription_s(IntPtr l) {
		try {
			GDSKit.quest a1;
			checkType(l,1,out a1);
			var ret=QuestHelper.GetQuestDescription(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQuestProgress_s(IntPtr l) {
		try {
			uint a1;
			checkType(l,1,out a1);
			var ret=QuestHelper.GetQuestProgress(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GuideQuest_s(IntPtr l) {
		try {
			uint a1;
			checkType(l,1,out a1);
			QuestHelper.GuideQuest(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClaimQuest_s(IntPtr l) {
		try {
			uint a1;
			checkType(l,1,out a1);
			QuestHelper.ClaimQuest(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowToaster_s(IntPtr l) {
		try {
			// ShowToaster reads four slots in a fixed order: a ulong, a uint, an array of
			// GDSKit.quest.composed_drop_content, then an int. Each read completes before
			// QuestHelper.ShowToaster is called.
			ulong a1;
			checkType(l,1,out a1);
			uint a2;
			checkType(l,2,out a2);
			GDSKit.quest.composed_drop_content[] a3;
			checkType(l,3,out a3);
			int a4;
			checkType(l,4,out a4);
			QuestHelper.ShowToaster(a1,a2,a3,a4);
			// Only the success flag comes back to Lua from this void call.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"QuestHelper");
		addMember(l,GetQuestNameByID_s);
		addMember(l,GetQuestName_s);
		addMember(l,GetQuestDescription_s);
		addMember(l,GetQuestProgress_s);
		addMember(l,GuideQuest_s);
		addMember(l,ClaimQuest_s);
		addMember(l,ShowToaster_s);
		// No parent type is passed, so this metatable has no base-type link.
		createTypeMetatable(l,constructor, typeof(QuestHelper));
	}
}
