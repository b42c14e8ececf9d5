/*
 * Exposes UISprite's grey flag, atlas and sprite name to Lua as read-write properties. Each getter
 * pushes true and the value, each setter reads slot 2 and assigns it, and reg chains the table to
 * the UIBasicSprite binding.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UISprite : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isGreyColor(IntPtr l) {
		try {
			UISprite self=(UISprite)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isGreyColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isGreyColor(IntPtr l) {
		try {
			UISprite self=(UISprite)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			// The bool from slot 2 is assigned to isGreyColor directly.
			self.isGreyColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_atlas(IntPtr l) {
		try {
			UISprite self=(UISprite)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.atlas);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_atlas(IntPtr l) {
		try {
			UISprite self=(UISprite)checkSelf(l);
			UIAtlas v;
			// The atlas comes from slot 2 as a UIAtlas object and replaces the current one.
			checkType(l,2,out v);
			self.atlas=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_spriteName(IntPtr l) {
		try {
			UISprite self=(UISprite)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.spriteName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_spriteName(IntPtr l) {
		try {
			UISprite self=(UISprite)checkSelf(l);
			string v;
			checkType(l,2,out v);
			// The name is assigned exactly as read, and the wrapper does not check it against the
			// atlas.
			self.spriteName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UISprite");
		addMember(l,"isGreyColor",get_isGreyColor,set_isGreyColor,true);
		addMember(l,"atlas",get_atlas,set_atlas,true);
		addMember(l,"spriteName",get_spriteName,set_spriteName,true);
		createTypeMetatable(l,null, typeof(UISprite),typeof(UIBasicSprite));
	}
}
