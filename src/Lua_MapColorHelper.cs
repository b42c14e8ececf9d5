/*
 * Lets Lua call SetTexture on a MapColorHelper component and read or replace its areaRenderer and
 * areaColorProperty fields. Every wrapper takes the component from slot 1 with checkSelf, and
 * setters read the new value from slot 2. reg registers no constructor and names
 * UnityEngine.MonoBehaviour as the parent type.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_MapColorHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetTexture(IntPtr l) {
		try {
			MapColorHelper self=(MapColorHelper)checkSelf(l);
			self.SetTexture();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_areaRenderer(IntPtr l) {
		try {
			MapColorHelper self=(MapColorHelper)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.areaRenderer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_areaRenderer(IntPtr l) {
		try {
			MapColorHelper self=(MapColorHelper)checkSelf(l);
			UnityEngine.Renderer v;
			checkType(l,2,out v);
			// The Renderer read from slot 2 replaces the field directly, with no check in this
			// wrapper beyond what checkType accepts as a Renderer.
			self.areaRenderer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_areaColorProperty(IntPtr l) {
		try {
			MapColorHelper self=(MapColorHelper)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.areaColorProperty);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_areaColorProperty(IntPtr l) {
		try {
			MapColorHelper self=(MapColorHelper)checkSelf(l);
			string v;
			checkType(l,2,out v);
			// areaColorProperty is stored as a plain string taken from slot 2.
			self.areaColorProperty=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"MapColorHelper");
		addMember(l,SetTexture);
		addMember(l,"areaRenderer",get_areaRenderer,set_areaRenderer,true);
		addMember(l,"areaColorProperty",get_areaColorProperty,set_areaColorProperty,true);
		// MonoBehaviour components are not built with new, so null is passed as the constructor,
		// and Lua works only with components that already exist on GameObjects.
		createTypeMetatable(l,null, typeof(MapColorHelper),typeof(UnityEngine.MonoBehaviour));
	}
}
