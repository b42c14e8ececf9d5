/*
 * Exposes the fields of MailRewardToaster.MailAttachmentToasterInfo to Lua as read-write
 * properties. Each field has a get_ wrapper and a set_ wrapper. The getter takes the instance from
 * slot 1 via checkSelf and pushes true plus the field value. The setter reads the new value from
 * slot 2, assigns it, and pushes only true. reg pairs each getter and setter under the field's
 * name, marks them as instance members, and builds the metatable with Toaster.ToasterInfo as the
 * parent type. Exceptions from any step go to error instead of producing a normal result.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_MailRewardToaster_MailAttachmentToasterInfo : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// The constructor creates a fresh instance with default field values and returns it
			// after the success flag, so Lua receives two values.
			var o=new MailRewardToaster.MailAttachmentToasterInfo();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_from(IntPtr l) {
		try {
			// checkSelf reads the object at slot 1, which is the value Lua indexed. The cast
			// throws if that object is of another type, and the exception then reaches error.
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.from);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_from(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			// Setters read the assigned value from slot 2 because slot 1 holds the instance. In
			// Lua, info.from = 3 arrives here with info in slot 1 and 3 in slot 2.
			checkType(l,2,out v);
			self.from=v;
			pushValue(l,true);
			// Only the success flag is returned; the stored value is not pushed back to Lua.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_goldReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// goldReward and the other integer reward fields below share this exact getter and
			// setter shape; only the field that is read or written changes.
			pushValue(l,self.goldReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_goldReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			// If checkType throws on the line above, this assignment never runs and goldReward
			// keeps its previous value.
			self.goldReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_silverReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// silverReward is a separate int field with its own pair of wrappers; writing it
			// leaves the other reward fields untouched.
			pushValue(l,self.silverReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_silverReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.silverReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_foodReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.foodReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_foodReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.foodReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_woodReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.woodReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_woodReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.woodReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_expReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// expReward and generalExpReward are distinct int fields, each with its own wrappers,
			// so setting one never changes the other.
			pushValue(l,self.expReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_expReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.expReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_generalExpReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.generalExpReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_generalExpReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.generalExpReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_allianceContributionReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// allianceContributionReward also exists in the RewardToaster.RewardToasterInfo
			// binding, but this wrapper casts to the mail toaster type, so only mail toaster
			// objects work here.
			pushValue(l,self.allianceContributionReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_allianceContributionReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.allianceContributionReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_arenaSorceReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// The field name arenaSorceReward is kept exactly as written, both here and in the
			// string that reg registers, so Lua must use the same spelling.
			pushValue(l,self.arenaSorceReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_arenaSorceReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.arenaSorceReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_allianceGoldReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// allianceGoldReward is an int field present only in this binding, not in the
			// RewardToaster.RewardToasterInfo one.
			pushValue(l,self.allianceGoldReward);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_allianceGoldReward(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.allianceGoldReward=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_title(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// title is the one string-typed field, so set_title reads slot 2 as a string rather
			// than an int.
			pushValue(l,self.title);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_title(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.title=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_dropVOs(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// dropVOs is pushed as one value, the List<DropItemVO> the field holds; this wrapper
			// does not walk its items.
			pushValue(l,self.dropVOs);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dropVOs(IntPtr l) {
		try {
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			System.Collections.Generic.List<DropItemVO> v;
			// set_dropVOs needs a value that checkType can read as a List<DropItemVO> at slot 2.
			// The field then refers to whatever list that read produced, replacing the previous
			// list.
			checkType(l,2,out v);
			self.dropVOs=v;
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
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			pushValue(l,true);
			// count is an ordinary int field and is exposed the same way as the reward fields.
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
			MailRewardToaster.MailAttachmentToasterInfo self=(MailRewardToaster.MailAttachmentToasterInfo)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.count=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// This set carries generalExpReward, arenaSorceReward and allianceGoldReward, which the
		// RewardToaster.RewardToasterInfo binding lacks. It has no activeReward.
		getTypeTable(l,"MailRewardToaster.MailAttachmentToasterInfo");
		// Each addMember call binds a Lua-visible name to its getter and setter, and the trailing
		// true makes it an instance property read through an object. The strings must match the
		// field names because Lua looks members up by them.
		addMember(l,"from",get_from,set_from,true);
		addMember(l,"goldReward",get_goldReward,set_goldReward,true);
		addMember(l,"silverReward",get_silverReward,set_silverReward,true);
		addMember(l,"foodReward",get_foodReward,set_foodReward,true);
		addMember(l,"woodReward",get_woodReward,set_woodReward,true);
		addMember(l,"expReward",get_expReward,set_expReward,true);
		addMember(l,"generalExpReward",get_generalExpReward,set_generalExpReward,true);
		addMember(l,"allianceContributionReward",get_allianceContributionReward,set_allianceContributionReward,true);
		addMember(l,"arenaSorceReward",get_arenaSorceReward,set_arenaSorceReward,true);
		addMember(l,"allianceGoldReward",get_allianceGoldReward,set_allianceGoldReward,true);
		addMember(l,"title",get_title,set_title,true);
		addMember(l,"dropVOs",get_dropVOs,set_dropVOs,true);
		addMember(l,"count",get_count,set_count,true);
		// Passing Toaster.ToasterInfo as the parent type links this metatable to that type's
		// metatable, so lookups that find no member here can continue in the base type's table.
		createTypeMetatable(l,constructor, typeof(MailRewardToaster.MailAttachmentToasterInfo),typeof(Toaster.ToasterInfo));
	}
}
