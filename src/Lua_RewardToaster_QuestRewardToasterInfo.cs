/*
 * Adds two progress fields, currentLevel and currentExp, to RewardToaster.QuestRewardToasterInfo
 * for Lua. Each has a getter that pushes true plus the value, and a setter that reads slot 2,
 * assigns the value and pushes true. reg makes RewardToaster.RewardToasterInfo the parent type;
 * that binding supplies from, goldReward and the other shared fields.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_RewardToaster_QuestRewardToasterInfo : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Unlike its parent, which registers no constructor, this type can be created from
			// Lua.
			var o=new RewardToaster.QuestRewardToasterInfo();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_currentLevel(IntPtr l) {
		try {
			RewardToaster.QuestRewardToasterInfo self=(RewardToaster.QuestRewardToasterInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.currentLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_currentLevel(IntPtr l) {
		try {
			RewardToaster.QuestRewardToasterInfo self=(RewardToaster.QuestRewardToasterInfo)checkSelf(l);
			uint v;
			// currentLevel is read as a uint and currentExp as a ulong, so each setter converts
			// the Lua number to that unsigned type before assigning.
			checkType(l,2,out v);
			self.currentLevel=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_currentExp(IntPtr l) {
		try {
			RewardToaster.QuestRewardToasterInfo self=(RewardToaster.QuestRewardToasterInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.currentExp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_currentExp(IntPtr l) {
		try {
			RewardToaster.QuestRewardToasterInfo self=(RewardToaster.QuestRewardToasterInfo)checkSelf(l);
			ulong v;
			checkType(l,2,out v);
			self.currentExp=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"RewardToaster.QuestRewardToasterInfo");
		addMember(l,"currentLevel",get_currentLevel,set_currentLevel,true);
		addMember(l,"currentExp",get_currentExp,set_currentExp,true);
		createTypeMetatable(l,constructor, typeof(RewardToaster.QuestRewardToasterInfo),typeof(RewardToaster.RewardToasterInfo));
	}
}
