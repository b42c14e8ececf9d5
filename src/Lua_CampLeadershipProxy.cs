/*
 * Exposes CampLeadershipProxy to Lua scripts through SLua: each static callback reads its
 * arguments from the Lua stack, calls the matching C# member and pushes the results back. Instance
 * callbacks take the proxy object from stack slot 1, and their arguments follow it. The callbacks
 * marked _s take no object, so their arguments start at slot 1. On success a callback first pushes
 * true, then any return value, and returns how many values it pushed. Any exception goes to
 * error(l,e) instead. reg builds the Lua type table from these callbacks and must run before
 * scripts can use the type.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_CampLeadershipProxy : LuaObject {
	/// <summary>
	/// The MonoPInvokeCallback attribute marks the static method as a LuaCSFunction that native Lua
	/// code calls back into. Every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			CampLeadershipProxy o;
			o=new CampLeadershipProxy();
			// The leading true is the success flag that every callback here pushes before its real
			// results.
			pushValue(l,true);
			pushValue(l,o);
			// Two values are returned: the flag and the new instance. The count must match what
			// was pushed, or Lua reads the wrong stack slots.
			return 2;
		}
		catch(Exception e) {
			// On any exception the work stops and the result of the shared error helper becomes
			// the return count in place of the normal pushes.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoInit(IntPtr l) {
		try {
			// checkSelf casts stack slot 1 to the proxy, so Lua must call this with colon syntax
			// or pass the object first. A value of another type makes the cast throw, which the
			// catch handles.
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			self.DoInit();
			// A void method has no result to push, so only the success flag goes back and the
			// count is 1.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoDestroy(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			self.DoDestroy();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RegisterNetworkHandlers(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			self.RegisterNetworkHandlers();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnRegisterNetworkHandlers(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			self.UnRegisterNetworkHandlers();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestHistory(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			System.UInt32 a1;
			// Slot 2 holds the first real argument because slot 1 is the object. checkType
			// converts the Lua number to UInt32, and a value that can't be converted ends in the
			// catch.
			checkType(l,2,out a1);
			self.RequestHistory(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestUseSkill(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			System.UInt32 a1;
			checkType(l,2,out a1);
			self.RequestUseSkill(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestBannedWord(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			// The Lua function in slot 3 is wrapped as a SocketMgr.SuccessCallback delegate. The
			// C# side then calls back into Lua when the request completes.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RequestBannedWord(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestDeposeOffice(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			proto_structs.CampPosition a1;
			// checkEnum reads slot 2 as a CampPosition value. Lua passes the enum as its
			// underlying number.
			checkEnum(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RequestDeposeOffice(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestSkillInfo(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			self.RequestSkillInfo();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestSignUpInfo(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			SocketMgr.SuccessCallback a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			self.RequestSignUpInfo(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestSignCampLeader(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RequestSignCampLeader(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestVoteCampLeader(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RequestVoteCampLeader(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestPirorVoteList(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			SocketMgr.SuccessCallback a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			self.RequestPirorVoteList(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestCampLeaderShipInfo(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			SocketMgr.SuccessCallback a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			self.RequestCampLeaderShipInfo(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestCampPositionSuitableList(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			SocketMgr.SuccessCallback a1;
			// Calls that take only a callback read it from slot 2, right after the object.
			LuaDelegation.checkDelegate(l,2,out a1);
			self.RequestCampPositionSuitableList(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestAppointCampPosition(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			proto_structs.CampPosition a2;
			// The three arguments arrive in the same order as the C# parameters: name in slot 2,
			// position in slot 3, callback in slot 4.
			checkEnum(l,3,out a2);
			SocketMgr.SuccessCallback a3;
			LuaDelegation.checkDelegate(l,4,out a3);
			self.RequestAppointCampPosition(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestSetDownCampPosition(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			proto_structs.CampPosition a1;
			checkEnum(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RequestSetDownCampPosition(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestChangeCampAnnouncement(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			SocketMgr.SuccessCallback a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RequestChangeCampAnnouncement(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CanVoteLeader(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			// A method with a result pushes two values, the flag and then the bool, and returns 2.
			System.Boolean v=self.CanVoteLeader();
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsLeader(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			System.Boolean v=self.IsLeader();
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsOfficeHigherThan(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			proto_structs.CampPosition a1;
			// The position to compare against is read as an enum from slot 2. The comparison
			// itself happens inside CampLeadershipProxy.
			checkEnum(l,2,out a1);
			System.Boolean v=self.IsOfficeHigherThan(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetMaxSkillTimes(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			// The Int32 result is pushed as a Lua number.
			System.Int32 v=self.GetMaxSkillTimes();
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsOffice_s(IntPtr l) {
		try {
			proto_structs.CampPosition a1;
			// A static method has no object, so its one argument sits in slot 1, not slot 2.
			checkEnum(l,1,out a1);
			System.Boolean v=CampLeadershipProxy.IsOffice(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLeadershipName_s(IntPtr l) {
		try {
			System.Int32 a1;
			// The Int32 read from slot 1 is passed unchanged to the static name lookup, and the
			// resulting string is pushed back.
			checkType(l,1,out a1);
			System.String v=CampLeadershipProxy.GetLeadershipName(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLeadershipDesc_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			// Works the same way as GetLeadershipName_s but calls the description lookup.
			System.String v=CampLeadershipProxy.GetLeadershipDesc(a1);
			pushValue(l,true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sign_in_view_info(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			pushValue(l,true);
			// The getter pushes the current field value and, as with the other getters here,
			// returns 2.
			pushValue(l,self.sign_in_view_info);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sign_in_view_info(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			proto_structs.RpCampLeaderShipCampaignInfo v;
			// The new value is read from slot 2 because slot 1 is the object. A value that does
			// not convert to RpCampLeaderShipCampaignInfo throws before the field is touched.
			checkType(l,2,out v);
			self.sign_in_view_info=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_piror_vote_info(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.piror_vote_info);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_piror_vote_info(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			proto_structs.RpGetCampVoteInfo v;
			checkType(l,2,out v);
			// The assignment replaces the stored vote info in one step, and the setter returns
			// only the flag.
			self.piror_vote_info=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_camp_leaders_info(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.camp_leaders_info);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_camp_leaders_info(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			proto_structs.RpCampLeaderShipInfo v;
			checkType(l,2,out v);
			// The camp leaders info is replaced from the value Lua passed.
			self.camp_leaders_info=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_VoteLimitLevel(IntPtr l) {
		try {
			CampLeadershipProxy self=(CampLeadershipProxy)checkSelf(l);
			pushValue(l,true);
			// VoteLimitLevel has a getter and no setter, so Lua can read it but not assign it.
			pushValue(l,self.VoteLimitLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Registration order matters: getTypeTable opens the table, each addMember fills it, and
	/// createTypeMetatable finishes it. Members added after that last call would not take part.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"CampLeadershipProxy");
		// A callback added without a name is registered under its method name, so the _s ones
		// appear under those names.
		addMember(l,DoInit);
		addMember(l,DoDestroy);
		addMember(l,RegisterNetworkHandlers);
		addMember(l,UnRegisterNetworkHandlers);
		addMember(l,RequestHistory);
		addMember(l,RequestUseSkill);
		addMember(l,RequestBannedWord);
		addMember(l,RequestDeposeOffice);
		addMember(l,RequestSkillInfo);
		addMember(l,RequestSignUpInfo);
		addMember(l,RequestSignCampLeader);
		addMember(l,RequestVoteCampLeader);
		addMember(l,RequestPirorVoteList);
		addMember(l,RequestCampLeaderShipInfo);
		addMember(l,RequestCampPositionSuitableList);
		addMember(l,RequestAppointCampPosition);
		addMember(l,RequestSetDownCampPosition);
		addMember(l,RequestChangeCampAnnouncement);
		addMember(l,CanVoteLeader);
		addMember(l,IsLeader);
		addMember(l,IsOfficeHigherThan);
		addMember(l,GetMaxSkillTimes);
		addMember(l,IsOffice_s);
		addMember(l,GetLeadershipName_s);
		addMember(l,GetLeadershipDesc_s);
		// The named form pairs a getter and a setter into a property. The true argument marks it
		// as an instance property read through an object.
		addMember(l,"sign_in_view_info",get_sign_in_view_info,set_sign_in_view_info,true);
		addMember(l,"piror_vote_info",get_piror_vote_info,set_piror_vote_info,true);
		addMember(l,"camp_leaders_info",get_camp_leaders_info,set_camp_leaders_info,true);
		// The null setter makes VoteLimitLevel read-only from Lua.
		addMember(l,"VoteLimitLevel",get_VoteLimitLevel,null,true);
		// Passing constructor lets Lua create instances by calling the type. Naming Proxy as the
		// parent type gives Lua access to members registered for Proxy through this table's
		// metatable.
		createTypeMetatable(l,constructor, typeof(CampLeadershipProxy),typeof(Proxy));
	}
}
