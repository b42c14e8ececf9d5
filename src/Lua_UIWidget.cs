/*
 * Binds UIWidget for Lua: three refresh calls that take no arguments, read-write appearance and
 * layout properties, and two read-only geometry values. The getters push true and then the current
 * value. The setters read the new value from slot 2, assign it through the C# property and push
 * true alone. Whatever throws inside a try block, from the argument reads or from the widget
 * itself, goes to error(l,e) instead of escaping to the native caller.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIWidget : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetDirty(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			// SetDirty, MarkAsChanged and MakePixelPerfect read nothing but self and return only
			// the success flag.
			self.SetDirty();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MarkAsChanged(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			self.MarkAsChanged();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MakePixelPerfect(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			self.MakePixelPerfect();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_color(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.color);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_color(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.color=v;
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
			UIWidget self=(UIWidget)checkSelf(l);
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
			UIWidget self=(UIWidget)checkSelf(l);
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
	static public int get_pivot(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			pushValue(l,true);
			// Pivot crosses to Lua as a plain integer; set_pivot converts the number back with
			// checkEnum.
			pushEnum(l,(int)self.pivot);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_pivot(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			UIWidget.Pivot v;
			checkEnum(l,2,out v);
			self.pivot=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_width(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.width);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_width(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			int v;
			// width, height and depth are int properties, so each setter reads the Lua number into
			// an int before assigning it.
			checkType(l,2,out v);
			self.width=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_height(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.height);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_height(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.height=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_depth(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.depth);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_depth(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.depth=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_localSize(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			pushValue(l,true);
			// localSize and worldCenter have getters only, so Lua can read these values but not
			// assign them.
			pushValue(l,self.localSize);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_worldCenter(IntPtr l) {
		try {
			UIWidget self=(UIWidget)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.worldCenter);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIWidget");
		addMember(l,SetDirty);
		addMember(l,MarkAsChanged);
		addMember(l,MakePixelPerfect);
		addMember(l,"color",get_color,set_color,true);
		addMember(l,"alpha",get_alpha,set_alpha,true);
		addMember(l,"pivot",get_pivot,set_pivot,true);
		addMember(l,"width",get_width,set_width,true);
		addMember(l,"height",get_height,set_height,true);
		addMember(l,"depth",get_depth,set_depth,true);
		// A null setter is what keeps localSize and worldCenter read-only on the Lua side.
		addMember(l,"localSize",get_localSize,null,true);
		addMember(l,"worldCenter",get_worldCenter,null,true);
		// UIRect is the parent type given for UIWidget's metatable.
		createTypeMetatable(l,null, typeof(UIWidget),typeof(UIRect));
	}
}
