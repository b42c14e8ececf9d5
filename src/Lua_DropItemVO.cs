/*
 * Binds the DropItemVO data class and its static helpers to Lua under the same conventions: each
 * callback pushes true and then its result, or lets error(l,e) report an exception. Unlike
 * DropItem, it supplies a constructor taking a DropType, so Lua can create new instances. Static
 * helpers read arguments from slot 1 because there is no self, while instance members read self
 * from slot 1 and values from slot 2. Enum-typed fields and arguments cross the boundary as
 * integers through pushEnum and checkEnum, matching the tables registered by the DropStyle and
 * DropType bindings.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_DropItemVO : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			DropItemVO.DropType a1;
			// checkEnum reads the argument as an integer and converts it to DropType, so Lua
			// passes a number such as an entry from the DropItemVO.DropType table.
			checkEnum(l,2,out a1);
			var o=new DropItemVO(a1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Comparer_s(IntPtr l) {
		try {
			DropItemVO a1;
			checkType(l,1,out a1);
			DropItemVO a2;
			checkType(l,2,out a2);
			var ret=DropItemVO.Comparer(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetItemIconDropItemVO_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=DropItemVO.GetItemIconDropItemVO(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFragmentText_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=DropItemVO.GetFragmentText(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQuality(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			self.GetQuality();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CreatDropItemVO_s(IntPtr l) {
		try {
			// With no self on the stack, the overload checks match from slot 1.
			int argc = LuaDLL.lua_gettop(l);
			// The four-argument Reward form is tried first. CreatDropItemVO(reward, style, true,
			// false) lands here, while CreatDropItemVO(itemType, s, 5, style, true, false) fails
			// this match and takes the six-argument ItemType form below.
			if(matchType(l,argc,1,typeof(proto_structs.Reward),typeof(DropItemVO.DropStyle),typeof(bool),typeof(bool))){
				proto_structs.Reward a1;
				checkType(l,1,out a1);
				DropItemVO.DropStyle a2;
				// DropStyle arrives as an integer, so it is read with checkEnum rather than
				// checkType.
				checkEnum(l,2,out a2);
				bool a3;
				checkType(l,3,out a3);
				bool a4;
				checkType(l,4,out a4);
				var ret=DropItemVO.CreatDropItemVO(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(proto_structs.ItemType),typeof(string),typeof(int),typeof(DropItemVO.DropStyle),typeof(bool),typeof(bool))){
				proto_structs.ItemType a1;
				// ItemType is an enum too and is read the same way, from slot 1 in this form.
				checkEnum(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				int a3;
				checkType(l,3,out a3);
				DropItemVO.DropStyle a4;
				checkEnum(l,4,out a4);
				bool a5;
				checkType(l,5,out a5);
				bool a6;
				checkType(l,6,out a6);
				var ret=DropItemVO.CreatDropItemVO(a1,a2,a3,a4,a5,a6);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Neither form matched, so Lua gets false and a message instead of an exception.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function CreatDropItemVO to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GreatPlayerExp_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			DropItemVO.DropStyle a2;
			checkEnum(l,2,out a2);
			var ret=DropItemVO.GreatPlayerExp(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetOwnCount(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			var ret=self.GetOwnCount();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_itemType(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			// Enum fields are pushed as their integer value, so Lua compares them with numbers
			// rather than names; mDropType and style behave the same.
			pushEnum(l,(int)self.itemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_itemType(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			proto_structs.ItemType v;
			// The integer in slot 2 is converted to ItemType; setting it changes only this field
			// and leaves mDropType and the info objects as they were.
			checkEnum(l,2,out v);
			self.itemType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mDropType(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.mDropType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mDropType(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			DropItemVO.DropType v;
			checkEnum(l,2,out v);
			self.mDropType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mGeneralInfo(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			// Pushes the nested GeneralInfo object held by this item; mItemInfo and mEquipmentInfo
			// below work the same way with their own types.
			pushValue(l,self.mGeneralInfo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mGeneralInfo(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			DropItemVO.GeneralInfo v;
			// Slot 2 must hold a DropItemVO.GeneralInfo; an ItemInfo or EquipmentInfo fails
			// checkType and leaves the field untouched.
			checkType(l,2,out v);
			self.mGeneralInfo=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mItemInfo(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.mItemInfo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mItemInfo(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			DropItemVO.ItemInfo v;
			checkType(l,2,out v);
			self.mItemInfo=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mEquipmentInfo(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.mEquipmentInfo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mEquipmentInfo(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			DropItemVO.EquipmentInfo v;
			checkType(l,2,out v);
			self.mEquipmentInfo=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_count(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.count);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_count(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			int v;
			// count and quality are plain ints on this class, set directly with no range check in
			// the binding.
			checkType(l,2,out v);
			self.count=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_quality(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.quality);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_quality(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.quality=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isShowCount(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isShowCount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isShowCount(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.isShowCount=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_style(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.style);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_style(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			DropItemVO.DropStyle v;
			// style takes a DropStyle integer, matching the entries registered by the DropStyle
			// binding.
			checkEnum(l,2,out v);
			self.style=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_name(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_name(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			string v;
			// name and desc are plain strings, each replaced as a whole.
			checkType(l,2,out v);
			self.name=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_desc(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.desc);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_desc(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.desc=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isShowName(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isShowName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isShowName(IntPtr l) {
		try {
			DropItemVO self=(DropItemVO)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.isShowName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Every property here is per instance, so all pass true; unlike DropItem, a constructor is
	/// handed to createTypeMetatable and no parent type is named.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"DropItemVO");
		// Static helpers carry the _s suffix on the callback; instance methods such as GetQuality
		// and GetOwnCount do not.
		addMember(l,Comparer_s);
		addMember(l,GetItemIconDropItemVO_s);
		addMember(l,GetFragmentText_s);
		addMember(l,GetQuality);
		addMember(l,CreatDropItemVO_s);
		addMember(l,GreatPlayerExp_s);
		addMember(l,GetOwnCount);
		addMember(l,"itemType",get_itemType,set_itemType,true);
		addMember(l,"mDropType",get_mDropType,set_mDropType,true);
		addMember(l,"mGeneralInfo",get_mGeneralInfo,set_mGeneralInfo,true);
		addMember(l,"mItemInfo",get_mItemInfo,set_mItemInfo,true);
		addMember(l,"mEquipmentInfo",get_mEquipmentInfo,set_mEquipmentInfo,true);
		addMember(l,"count",get_count,set_count,true);
		addMember(l,"quality",get_quality,set_quality,true);
		addMember(l,"isShowCount",get_isShowCount,set_isShowCount,true);
		addMember(l,"style",get_style,set_style,true);
		addMember(l,"name",get_name,set_name,true);
		addMember(l,"desc",get_desc,set_desc,true);
		addMember(l,"isShowName",get_isShowName,set_isShowName,true);
		createTypeMetatable(l,constructor, typeof(DropItemVO));
	}
}
