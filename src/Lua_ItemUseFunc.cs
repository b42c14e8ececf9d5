/*
 * Exposes the static ItemUseFunc methods and read-only static values to Lua through SLua. Each
 * wrapper reads its arguments from the Lua stack starting at index 1, because there is no instance
 * to occupy that slot. It converts them with checkType, checkEnum or LuaDelegation.checkDelegate,
 * calls ItemUseFunc, then pushes true followed by any result and returns how many values it
 * pushed. Any exception is caught and handed to error, so it is reported to Lua rather than
 * escaping the native callback. reg wires every wrapper into the ItemUseFunc table of a Lua state
 * and must run before scripts use it.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_ItemUseFunc : LuaObject {
	/// <summary>
	/// Arguments are read in the positions Lua passes them, 1 through 5, so a Lua call must supply
	/// them in the order ItemUseFunc.DoRebuildOuterCity takes them. A wrong type at any position
	/// makes its check throw, and the catch below turns that into a Lua error before ItemUseFunc is
	/// ever called.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoRebuildOuterCity_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			proto_structs.SatelliteCityType a2;
			// The enum argument goes through checkEnum, while the plain values around it use
			// checkType.
			checkEnum(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			SocketMgr.SuccessCallback a4;
			// LuaDelegation.checkDelegate wraps the Lua function at this position as a
			// SocketMgr.SuccessCallback, so that Lua function runs whenever ItemUseFunc invokes
			// the callback; the failure callback at index 5 is converted the same way.
			LuaDelegation.checkDelegate(l,4,out a4);
			SocketMgr.FailCallbak a5;
			LuaDelegation.checkDelegate(l,5,out a5);
			ItemUseFunc.DoRebuildOuterCity(a1,a2,a3,a4,a5);
			// The void call leaves no result, so only the leading true is pushed and the count
			// returned is 1; wrappers with a result push it after true and return 2.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// error reports the exception to Lua and its return value becomes this wrapper's
			// count, so no C# exception unwinds through the native Lua caller.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoRelocateCity_s(IntPtr l) {
		try {
			uint a1;
			checkType(l,1,out a1);
			uint a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			SocketMgr.SuccessCallback a4;
			LuaDelegation.checkDelegate(l,4,out a4);
			SocketMgr.FailCallbak a5;
			LuaDelegation.checkDelegate(l,5,out a5);
			ItemUseFunc.DoRelocateCity(a1,a2,a3,a4,a5);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoRandomRelocateCity_s(IntPtr l) {
		try {
			SocketMgr.SuccessCallback a1;
			LuaDelegation.checkDelegate(l,1,out a1);
			ItemUseFunc.DoRandomRelocateCity(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoBeginAllianceMoveCity_s(IntPtr l) {
		try {
			SocketMgr.SuccessCallback a1;
			LuaDelegation.checkDelegate(l,1,out a1);
			ItemUseFunc.DoBeginAllianceMoveCity(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoUseDefenseItem_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			ItemUseFunc.DoUseDefenseItem(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseResourceItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			ItemUseFunc.UseResourceItem(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseGeneralExpItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			ItemUseFunc.UseGeneralExpItem(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseBuffItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			ItemUseFunc.UseBuffItem(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseGeneralGrowthPointItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			ItemUseFunc.UseGeneralGrowthPointItem(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseTroopItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			ItemUseFunc.UseTroopItem(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoCallBackMarchTeam_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			bool a2;
			checkType(l,2,out a2);
			ItemUseFunc.DoCallBackMarchTeam(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoCallBackMassMarchTeam_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			bool a2;
			checkType(l,2,out a2);
			ItemUseFunc.DoCallBackMassMarchTeam(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseChestAndGiftItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			ItemUseFunc.UseChestAndGiftItem(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseTreasureItem_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			uint a2;
			checkType(l,2,out a2);
			ItemUseFunc.UseTreasureItem(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseGloryItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			uint a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			ItemUseFunc.UseGloryItem(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoUseCityDefenseItem_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			uint a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			// The struct argument is fetched with checkType like the other values, so Lua must
			// pass a proto_structs.CityEnduranceItemArgs at index 4, which leaves the two
			// callbacks at 5 and 6.
			proto_structs.CityEnduranceItemArgs a4;
			checkType(l,4,out a4);
			SocketMgr.SuccessCallback a5;
			LuaDelegation.checkDelegate(l,5,out a5);
			SocketMgr.FailCallbak a6;
			LuaDelegation.checkDelegate(l,6,out a6);
			ItemUseFunc.DoUseCityDefenseItem(a1,a2,a3,a4,a5,a6);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseluckyStone_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			uint a2;
			checkType(l,2,out a2);
			SocketMgr.SuccessCallback a3;
			LuaDelegation.checkDelegate(l,3,out a3);
			ItemUseFunc.UseluckyStone(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseStaminaItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			ItemUseFunc.UseStaminaItem(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseSkinItem_s(IntPtr l) {
		try {
			GDSKit.item a1;
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			SocketMgr.SuccessCallback a4;
			LuaDelegation.checkDelegate(l,4,out a4);
			ItemUseFunc.UseSkinItem(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetItemName_s(IntPtr l) {
		try {
			proto_structs.ItemType a1;
			checkEnum(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			var ret=ItemUseFunc.GetItemName(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SilverSpriteName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.SilverSpriteName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FoodSpriteName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.FoodSpriteName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_WoodSpriteName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.WoodSpriteName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GeneralExpSpriteName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.GeneralExpSpriteName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PlayerExpSpriteName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.PlayerExpSpriteName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GoldSpriteName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.GoldSpriteName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GloryIconName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.GloryIconName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_VIPIconName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.VIPIconName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AllianceContributionName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.AllianceContributionName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ArenaScoreName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.ArenaScoreName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RecallMarchItem(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.RecallMarchItem);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RecallMassMarchItem(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.RecallMassMarchItem);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AllianceContributionItem(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.AllianceContributionItem);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ReBuildOutCityItem(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.ReBuildOutCityItem);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RELOCATE_CITY_ITEM(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.RELOCATE_CITY_ITEM);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RANDOM_RELOCATE_CITY_ITEM(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.RANDOM_RELOCATE_CITY_ITEM);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ALLIANCE_MOVECITY_ITEM(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,ItemUseFunc.ALLIANCE_MOVECITY_ITEM);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Must be called once per Lua state before Lua code touches ItemUseFunc. Members must be added
	/// between getTypeTable, which opens the table, and createTypeMetatable, which finishes it.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"ItemUseFunc");
		// addMember takes the Lua name from the wrapper method itself, so renaming a wrapper
		// changes the name Lua code calls.
		addMember(l,DoRebuildOuterCity_s);
		addMember(l,DoRelocateCity_s);
		addMember(l,DoRandomRelocateCity_s);
		addMember(l,DoBeginAllianceMoveCity_s);
		addMember(l,DoUseDefenseItem_s);
		addMember(l,UseResourceItem_s);
		addMember(l,UseGeneralExpItem_s);
		addMember(l,UseBuffItem_s);
		addMember(l,UseGeneralGrowthPointItem_s);
		addMember(l,UseTroopItem_s);
		addMember(l,DoCallBackMarchTeam_s);
		addMember(l,DoCallBackMassMarchTeam_s);
		addMember(l,UseChestAndGiftItem_s);
		addMember(l,UseTreasureItem_s);
		addMember(l,UseGloryItem_s);
		addMember(l,DoUseCityDefenseItem_s);
		addMember(l,UseluckyStone_s);
		addMember(l,UseStaminaItem_s);
		addMember(l,UseSkinItem_s);
		addMember(l,GetItemName_s);
		// Named properties pass the getter, a null setter so Lua cannot assign them, and false to
		// register them as static members rather than per-instance ones.
		addMember(l,"SilverSpriteName",get_SilverSpriteName,null,false);
		addMember(l,"FoodSpriteName",get_FoodSpriteName,null,false);
		addMember(l,"WoodSpriteName",get_WoodSpriteName,null,false);
		addMember(l,"GeneralExpSpriteName",get_GeneralExpSpriteName,null,false);
		addMember(l,"PlayerExpSpriteName",get_PlayerExpSpriteName,null,false);
		addMember(l,"GoldSpriteName",get_GoldSpriteName,null,false);
		addMember(l,"GloryIconName",get_GloryIconName,null,false);
		addMember(l,"VIPIconName",get_VIPIconName,null,false);
		addMember(l,"AllianceContributionName",get_AllianceContributionName,null,false);
		addMember(l,"ArenaScoreName",get_ArenaScoreName,null,false);
		addMember(l,"RecallMarchItem",get_RecallMarchItem,null,false);
		addMember(l,"RecallMassMarchItem",get_RecallMassMarchItem,null,false);
		addMember(l,"AllianceContributionItem",get_AllianceContributionItem,null,false);
		addMember(l,"ReBuildOutCityItem",get_ReBuildOutCityItem,null,false);
		addMember(l,"RELOCATE_CITY_ITEM",get_RELOCATE_CITY_ITEM,null,false);
		addMember(l,"RANDOM_RELOCATE_CITY_ITEM",get_RANDOM_RELOCATE_CITY_ITEM,null,false);
		addMember(l,"ALLIANCE_MOVECITY_ITEM",get_ALLIANCE_MOVECITY_ITEM,null,false);
		// A null constructor leaves Lua no way to create ItemUseFunc instances, which fits a table
		// made only of static members.
		createTypeMetatable(l,null, typeof(ItemUseFunc));
	}
}
