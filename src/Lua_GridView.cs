/*
 * Binds the GridView component to Lua, letting scripts drive it through RowColToIndex, ReloadData,
 * Clear and ResetPosition and supply its behaviour as callbacks. The five handler properties take
 * Lua functions, which LuaDelegation.checkDelegate wraps into GridView's own delegate types so
 * GridView can call back into script code. colLimit, cellWidth, cellHeight and horizontalOffset
 * are plain numeric fields. reg registers the methods and the getter/setter pairs as instance
 * members and links the type to MonoBehaviour.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_GridView : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RowColToIndex(IntPtr l) {
		try {
			// Self comes from slot 1 and the two ints from slots 2 and 3, in the order
			// RowColToIndex takes them. The index it computes goes back as the one result.
			GridView self=(GridView)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			int a2;
			checkType(l,3,out a2);
			var ret=self.RowColToIndex(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ReloadData(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			// No arguments past self; only the success flag is returned.
			self.ReloadData();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Clear(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			// Clear and ResetPosition have the same shape as ReloadData and differ only in which
			// GridView method runs.
			self.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetPosition(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			self.ResetPosition();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_getItemCountHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			pushValue(l,true);
			// Pushes the delegate now held in getItemCountHandler back to Lua.
			pushValue(l,self.getItemCountHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_getItemCountHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			GridView.GetItemCount v;
			// checkDelegate turns the Lua function in slot 2 into a GridView.GetItemCount
			// delegate. GridView invokes that wrapped function later, so its parameters and
			// results must fit the delegate.
			LuaDelegation.checkDelegate(l,2,out v);
			self.getItemCountHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_getItemHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.getItemHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_getItemHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			GridView.GetItem v;
			// Same conversion for GetItem. Each handler setter uses its own delegate type, so a
			// function is wrapped only to the signature of the handler it is assigned to.
			LuaDelegation.checkDelegate(l,2,out v);
			self.getItemHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_returnItemHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.returnItemHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_returnItemHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			GridView.ReturnItem v;
			LuaDelegation.checkDelegate(l,2,out v);
			// This is a plain field assignment, so it replaces any earlier handler rather than
			// adding to it.
			self.returnItemHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_updateItemDataHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.updateItemDataHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_updateItemDataHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			GridView.UpdateItemData v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.updateItemDataHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_afterAddItemHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.afterAddItemHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_afterAddItemHandler(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			GridView.AfterAddItem v;
			LuaDelegation.checkDelegate(l,2,out v);
			// The after-add handler is set the same way, and the true pushed afterwards tells Lua
			// the assignment succeeded.
			self.afterAddItemHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_colLimit(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.colLimit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_colLimit(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			int v;
			// colLimit is an int. checkType throws on a value it cannot read as an int, and the
			// field stays unchanged.
			checkType(l,2,out v);
			self.colLimit=v;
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
			GridView self=(GridView)checkSelf(l);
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
			GridView self=(GridView)checkSelf(l);
			float v;
			// cellWidth, cellHeight and horizontalOffset are floats, read from the Lua number with
			// checkType.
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
			GridView self=(GridView)checkSelf(l);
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
			GridView self=(GridView)checkSelf(l);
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
	static public int get_horizontalOffset(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.horizontalOffset);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_horizontalOffset(IntPtr l) {
		try {
			GridView self=(GridView)checkSelf(l);
			float v;
			checkType(l,2,out v);
			// Stored as given; this wrapper makes no check on the offset.
			self.horizontalOffset=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Opens the GridView type table that the calls below fill: the four methods first, then
		// the properties.
		getTypeTable(l,"GridView");
		addMember(l,RowColToIndex);
		addMember(l,ReloadData);
		addMember(l,Clear);
		addMember(l,ResetPosition);
		// Each named addMember pairs a getter with its setter, and the true flag makes the
		// property per instance.
		addMember(l,"getItemCountHandler",get_getItemCountHandler,set_getItemCountHandler,true);
		addMember(l,"getItemHandler",get_getItemHandler,set_getItemHandler,true);
		addMember(l,"returnItemHandler",get_returnItemHandler,set_returnItemHandler,true);
		addMember(l,"updateItemDataHandler",get_updateItemDataHandler,set_updateItemDataHandler,true);
		addMember(l,"afterAddItemHandler",get_afterAddItemHandler,set_afterAddItemHandler,true);
		addMember(l,"colLimit",get_colLimit,set_colLimit,true);
		addMember(l,"cellWidth",get_cellWidth,set_cellWidth,true);
		addMember(l,"cellHeight",get_cellHeight,set_cellHeight,true);
		addMember(l,"horizontalOffset",get_horizontalOffset,set_horizontalOffset,true);
		// No constructor is registered, so Lua works only with GridView objects it is handed.
		// Naming MonoBehaviour as the base lets lookups fall through to inherited members.
		createTypeMetatable(l,null, typeof(GridView),typeof(UnityEngine.MonoBehaviour));
	}
}
