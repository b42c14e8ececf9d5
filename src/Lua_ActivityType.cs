/*
 * Publishes the ActivityType enum to Lua as a table named ActivityType. Each field maps a member
 * name to its integer value, so Lua code can compare activity types by name.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_ActivityType : LuaObject {
	static public void reg(IntPtr l) {
		// Pushes the ActivityType table, which every addMember call below fills in turn.
		getEnumTable(l,"ActivityType");
		// The string is the key Lua sees, so it must match the member it is paired with.
		addMember(l,(int)ActivityType.NONE,"NONE");
		addMember(l,(int)ActivityType.PlainText,"PlainText");
		addMember(l,(int)ActivityType.SevenGoal,"SevenGoal");
		addMember(l,(int)ActivityType.SumRecharge,"SumRecharge");
		addMember(l,(int)ActivityType.LoopCharge,"LoopCharge");
		addMember(l,(int)ActivityType.ContinuousCharge,"ContinuousCharge");
		addMember(l,(int)ActivityType.SumExpense,"SumExpense");
		addMember(l,(int)ActivityType.TimeLimitPurchase,"TimeLimitPurchase");
		addMember(l,(int)ActivityType.FirstPay,"FirstPay");
		addMember(l,(int)ActivityType.PayMent,"PayMent");
		addMember(l,(int)ActivityType.GrowthFund,"GrowthFund");
		addMember(l,(int)ActivityType.SevenDay,"SevenDay");
		addMember(l,(int)ActivityType.LoginReward,"LoginReward");
		addMember(l,(int)ActivityType.PlayerLevelRank,"PlayerLevelRank");
		addMember(l,(int)ActivityType.PlayerPowerRank,"PlayerPowerRank");
		addMember(l,(int)ActivityType.AlliancePowerRank,"AlliancePowerRank");
		addMember(l,(int)ActivityType.GameLevelRank,"GameLevelRank");
		addMember(l,(int)ActivityType.LevelGift,"LevelGift");
		addMember(l,(int)ActivityType.SuperLuckydraw,"SuperLuckydraw");
		addMember(l,(int)ActivityType.OnlineTime,"OnlineTime");
		addMember(l,(int)ActivityType.SuperPve,"SuperPve");
		addMember(l,(int)ActivityType.Arena,"Arena");
		addMember(l,(int)ActivityType.TapResource,"TapResource");
		addMember(l,(int)ActivityType.Treasure,"Treasure");
		addMember(l,(int)ActivityType.MysteryShop,"MysteryShop");
		addMember(l,(int)ActivityType.BindPhone,"BindPhone");
		// Pops the table pushed by getEnumTable, leaving the stack as reg found it.
		LuaDLL.lua_pop(l, 1);
	}
}
