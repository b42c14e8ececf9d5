/*
 * Exposes AllianceGift to Lua: its SetData overloads and the sprIcon and sprFrame sprite fields.
 * Each wrapper reads its receiver from stack slot 1 and returns how many values it pushed, the
 * first being true on success.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_AllianceGift : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetData(IntPtr l) {
		try {
			AllianceGift self=(AllianceGift)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// Picks the overload by the type of argument 2, trying string before
			// GDSKit.alliance_gift. If neither matches, it returns false plus a message instead of
			// throwing.
			if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				self.SetData(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(GDSKit.alliance_gift))){
				GDSKit.alliance_gift a1;
				checkType(l,2,out a1);
				self.SetData(a1);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function SetData to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sprIcon(IntPtr l) {
		try {
			AllianceGift self=(AllianceGift)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sprIcon);
			// Two results: the success flag, then the field value.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sprIcon(IntPtr l) {
		try {
			AllianceGift self=(AllianceGift)checkSelf(l);
			UISprite v;
			// The new sprite comes from slot 2; slot 1 holds the receiver.
			checkType(l,2,out v);
			self.sprIcon=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sprFrame(IntPtr l) {
		try {
			AllianceGift self=(AllianceGift)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sprFrame);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sprFrame(IntPtr l) {
		try {
			AllianceGift self=(AllianceGift)checkSelf(l);
			UISprite v;
			checkType(l,2,out v);
			self.sprFrame=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"AllianceGift");
		addMember(l,SetData);
		// The last argument is true here because these are instance fields; the App and AppEnv
		// tables pass false.
		addMember(l,"sprIcon",get_sprIcon,set_sprIcon,true);
		addMember(l,"sprFrame",get_sprFrame,set_sprFrame,true);
		// Names MonoBehaviour as the base type for this table.
		createTypeMetatable(l,null, typeof(AllianceGift),typeof(UnityEngine.MonoBehaviour));
	}
}
