/*
 * Exposes UIGrid layout to Lua through methods for listing, fetching and adding children and for
 * Reposition. Layout settings are exposed too: arrangement, sorting, maxPerLine, cellWidth,
 * cellHeight, the onReposition callback and a write-only repositionNow flag. Each wrapper reads
 * the grid from stack index 1 and any argument from index 2, calls the grid, and pushes true then
 * any result. Setters only assign values; whether the layout updates afterwards is up to UIGrid
 * itself, and Reposition is the direct way to apply it from a script.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIGrid : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetChildList(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			// Whatever GetChildList returns is pushed as one value after the status flag, so Lua
			// receives a single object rather than unpacked children.
			var ret=self.GetChildList();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetChild(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			int a1;
			// The index arrives as an int from Lua; this wrapper does no range checking, leaving
			// that to GetChild.
			checkType(l,2,out a1);
			var ret=self.GetChild(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddChild(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			UnityEngine.Transform a1;
			checkType(l,2,out a1);
			// AddChild yields nothing to push, so the return count is 1, just the flag.
			self.AddChild(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Reposition(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			// Reposition runs immediately, unlike set_repositionNow, which only assigns a value.
			self.Reposition();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_arrangement(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			pushValue(l,true);
			// Arrangement and Sorting go to Lua as integers through this cast, and their setters
			// read them back with checkEnum.
			pushEnum(l,(int)self.arrangement);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_arrangement(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			UIGrid.Arrangement v;
			checkEnum(l,2,out v);
			self.arrangement=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sorting(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.sorting);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sorting(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			UIGrid.Sorting v;
			checkEnum(l,2,out v);
			self.sorting=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_maxPerLine(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.maxPerLine);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_maxPerLine(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			int v;
			// maxPerLine arrives as an int; the wrapper does not clamp it, so zero or negative
			// values pass straight to the grid.
			checkType(l,2,out v);
			self.maxPerLine=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_cellWidth(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.cellWidth);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_cellWidth(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			float v;
			// Cell sizes are floats from index 2, assigned without validation here.
			checkType(l,2,out v);
			self.cellWidth=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_cellHeight(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.cellHeight);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_cellHeight(IntPtr l) {
		try {
			UIGrid self=(UIGrid)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.cellHeight=v;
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
			UIGrid self=(UIGrid)checkSelf(l);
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
			UIGrid self=(UIGrid)checkSelf(l);
			UIGrid.OnReposition v;
			// checkDelegate turns a Lua function into UIGrid.OnReposition, replacing any earlier
			// handler.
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
			UIGrid self=(UIGrid)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.repositionNow=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIGrid");
		addMember(l,GetChildList);
		addMember(l,GetChild);
		addMember(l,AddChild);
		addMember(l,Reposition);
		addMember(l,"arrangement",get_arrangement,set_arrangement,true);
		addMember(l,"sorting",get_sorting,set_sorting,true);
		addMember(l,"maxPerLine",get_maxPerLine,set_maxPerLine,true);
		addMember(l,"cellWidth",get_cellWidth,set_cellWidth,true);
		addMember(l,"cellHeight",get_cellHeight,set_cellHeight,true);
		addMember(l,"onReposition",get_onReposition,set_onReposition,true);
		// The null getter means repositionNow can be written from Lua but not read, matching the
		// absence of a get_repositionNow.
		addMember(l,"repositionNow",null,set_repositionNow,true);
		// UIWidgetContainer is the parent, the same one UIButtonColor uses.
		createTypeMetatable(l,null, typeof(UIGrid),typeof(UIWidgetContainer));
	}
}
