/*
 * Binds UIPanel for Lua scripts using the shared wrapper pattern: read the panel from slot 1 and
 * arguments from later slots, call or assign, then push true followed by any results. The method
 * wrappers forward straight to UIPanel with no logic of their own, so any required call order is
 * UIPanel's own. reg builds the UIPanel table and chains it to the UIRect binding.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIPanel : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetRect(IntPtr l) {
		try {
			// Slot 1 holds the panel, so the four floats come from slots 2 to 5, in the order
			// SetRect takes them.
			UIPanel self=(UIPanel)checkSelf(l);
			float a1;
			checkType(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			float a3;
			checkType(l,4,out a3);
			float a4;
			checkType(l,5,out a4);
			self.SetRect(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RebuildAllDrawCalls(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			// The wrapper adds no dirty marking or refresh around this call; each of these panel
			// methods is forwarded on its own.
			self.RebuildAllDrawCalls();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetDirty(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			self.SetDirty();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Refresh(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			self.Refresh();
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
			UIPanel self=(UIPanel)checkSelf(l);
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
			UIPanel self=(UIPanel)checkSelf(l);
			float v;
			checkType(l,2,out v);
			// The float is assigned as read, and the wrapper itself does no clamping.
			self.alpha=v;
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
			UIPanel self=(UIPanel)checkSelf(l);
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
			UIPanel self=(UIPanel)checkSelf(l);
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
	static public int get_sortingOrder(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sortingOrder);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sortingOrder(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.sortingOrder=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_clipping(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			pushValue(l,true);
			// clipping goes to Lua as the integer value of UIDrawCall.Clipping, and set_clipping
			// reads it back with checkEnum.
			pushEnum(l,(int)self.clipping);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_clipping(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			UIDrawCall.Clipping v;
			checkEnum(l,2,out v);
			self.clipping=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_baseClipRegion(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.baseClipRegion);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_baseClipRegion(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			UnityEngine.Vector4 v;
			// The clip region is read from slot 2 as one Vector4 and assigned whole.
			checkType(l,2,out v);
			self.baseClipRegion=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_clipOffset(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.clipOffset);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_clipOffset(IntPtr l) {
		try {
			UIPanel self=(UIPanel)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			self.clipOffset=v;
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
			UIPanel self=(UIPanel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.width);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIPanel");
		addMember(l,SetRect);
		addMember(l,RebuildAllDrawCalls);
		addMember(l,SetDirty);
		addMember(l,Refresh);
		addMember(l,"alpha",get_alpha,set_alpha,true);
		addMember(l,"depth",get_depth,set_depth,true);
		addMember(l,"sortingOrder",get_sortingOrder,set_sortingOrder,true);
		addMember(l,"clipping",get_clipping,set_clipping,true);
		addMember(l,"baseClipRegion",get_baseClipRegion,set_baseClipRegion,true);
		addMember(l,"clipOffset",get_clipOffset,set_clipOffset,true);
		// width is registered with a null setter, so Lua can read it but has no wrapper for
		// assigning it.
		addMember(l,"width",get_width,null,true);
		// Chaining to UIRect gives panels the anchor members and cached objects registered in that
		// binding.
		createTypeMetatable(l,null, typeof(UIPanel),typeof(UIRect));
	}
}
