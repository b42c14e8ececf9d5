/*
 * Lets Lua read and write the four anchor points and the alpha of any UIRect, and call its anchor
 * methods. Each wrapper casts slot 1 to UIRect, so the same functions serve derived types such as
 * UIPanel, whose binding chains to this one. reg links UIRect to the MonoBehaviour binding.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIRect : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			UnityEngine.Transform a1;
			// SetAnchor takes its target Transform from slot 2.
			checkType(l,2,out a1);
			self.SetAnchor(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UpdateAnchors(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			self.UpdateAnchors();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetAndUpdateAnchors(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			// The wrapper adds nothing between the reset and the update; both happen inside this
			// single call.
			self.ResetAndUpdateAnchors();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_leftAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.leftAnchor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_leftAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			UIRect.AnchorPoint v;
			// The AnchorPoint is converted from slot 2 with checkType and assigned as one object,
			// the same way for all four sides.
			checkType(l,2,out v);
			self.leftAnchor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_rightAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.rightAnchor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_rightAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			UIRect.AnchorPoint v;
			checkType(l,2,out v);
			self.rightAnchor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_bottomAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bottomAnchor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_bottomAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			UIRect.AnchorPoint v;
			checkType(l,2,out v);
			self.bottomAnchor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_topAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.topAnchor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_topAnchor(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			UIRect.AnchorPoint v;
			checkType(l,2,out v);
			self.topAnchor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_alpha(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.alpha);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_alpha(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.alpha=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_cachedGameObject(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			pushValue(l,true);
			// cachedGameObject and cachedTransform have getters only, because reg passes null for
			// their setters.
			pushValue(l,self.cachedGameObject);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_cachedTransform(IntPtr l) {
		try {
			UIRect self=(UIRect)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.cachedTransform);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIRect");
		addMember(l,SetAnchor);
		addMember(l,UpdateAnchors);
		addMember(l,ResetAndUpdateAnchors);
		addMember(l,"leftAnchor",get_leftAnchor,set_leftAnchor,true);
		addMember(l,"rightAnchor",get_rightAnchor,set_rightAnchor,true);
		addMember(l,"bottomAnchor",get_bottomAnchor,set_bottomAnchor,true);
		addMember(l,"topAnchor",get_topAnchor,set_topAnchor,true);
		addMember(l,"alpha",get_alpha,set_alpha,true);
		addMember(l,"cachedGameObject",get_cachedGameObject,null,true);
		addMember(l,"cachedTransform",get_cachedTransform,null,true);
		// UIRect chains directly to MonoBehaviour and serves as the base that the UIPanel binding
		// names.
		createTypeMetatable(l,null, typeof(UIRect),typeof(UnityEngine.MonoBehaviour));
	}
}
