/*
 * Binds UITable to Lua: Reposition, the column, padding and pivot settings, the onReposition
 * callback, and a repositionNow flag that Lua can only write. The wrappers share the
 * flag-then-results convention, and reg links the table to the UIWidgetContainer binding.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UITable : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Reposition(IntPtr l) {
		try {
			UITable self=(UITable)checkSelf(l);
			// Reposition runs at the moment Lua calls it; the wrapper defers nothing.
			self.Reposition();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_columns(IntPtr l) {
		try {
			UITable self=(UITable)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.columns);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_columns(IntPtr l) {
		try {
			UITable self=(UITable)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.columns=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_padding(IntPtr l) {
		try {
			UITable self=(UITable)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.padding);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_padding(IntPtr l) {
		try {
			UITable self=(UITable)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			self.padding=v;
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
			UITable self=(UITable)checkSelf(l);
			pushValue(l,true);
			// pivot is sent as the integer value of UIWidget.Pivot and read back with checkEnum in
			// set_pivot.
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
			UITable self=(UITable)checkSelf(l);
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
	static public int get_onReposition(IntPtr l) {
		try {
			UITable self=(UITable)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onReposition);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onReposition(IntPtr l) {
		try {
			UITable self=(UITable)checkSelf(l);
			UITable.OnReposition v;
			// checkDelegate turns the Lua value in slot 2 into an OnReposition delegate, which
			// replaces the previous one.
			LuaDelegation.checkDelegate(l,2,out v);
			self.onReposition=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_repositionNow(IntPtr l) {
		try {
			UITable self=(UITable)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			// The bool is stored as given, and the wrapper does not call Reposition itself.
			self.repositionNow=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UITable");
		addMember(l,Reposition);
		addMember(l,"columns",get_columns,set_columns,true);
		addMember(l,"padding",get_padding,set_padding,true);
		addMember(l,"pivot",get_pivot,set_pivot,true);
		addMember(l,"onReposition",get_onReposition,set_onReposition,true);
		// The null getter makes repositionNow write-only from Lua.
		addMember(l,"repositionNow",null,set_repositionNow,true);
		createTypeMetatable(l,null, typeof(UITable),typeof(UIWidgetContainer));
	}
}
