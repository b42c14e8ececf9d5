/*
 * Wraps UIScrollView for Lua: ResetPosition, the movement mode, the drag-start callback, and
 * read-only views of the panel and of which axes can move. Enums go out as integers through
 * pushEnum, callbacks come in through LuaDelegation, and reg chains the table to the MonoBehaviour
 * binding.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIScrollView : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetPosition(IntPtr l) {
		try {
			UIScrollView self=(UIScrollView)checkSelf(l);
			self.ResetPosition();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_movement(IntPtr l) {
		try {
			UIScrollView self=(UIScrollView)checkSelf(l);
			pushValue(l,true);
			// movement is sent as the integer value of UIScrollView.Movement, and set_movement
			// reads it back with checkEnum.
			pushEnum(l,(int)self.movement);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_movement(IntPtr l) {
		try {
			UIScrollView self=(UIScrollView)checkSelf(l);
			UIScrollView.Movement v;
			checkEnum(l,2,out v);
			self.movement=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onDragStarted(IntPtr l) {
		try {
			UIScrollView self=(UIScrollView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDragStarted);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onDragStarted(IntPtr l) {
		try {
			UIScrollView self=(UIScrollView)checkSelf(l);
			UIScrollView.OnDragNotification v;
			// The Lua value in slot 2 is converted into an OnDragNotification delegate that
			// replaces the current onDragStarted instead of being added to it.
			LuaDelegation.checkDelegate(l,2,out v);
			self.onDragStarted=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_panel(IntPtr l) {
		try {
			UIScrollView self=(UIScrollView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.panel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_canMoveHorizontally(IntPtr l) {
		try {
			UIScrollView self=(UIScrollView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.canMoveHorizontally);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_canMoveVertically(IntPtr l) {
		try {
			UIScrollView self=(UIScrollView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.canMoveVertically);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIScrollView");
		addMember(l,ResetPosition);
		addMember(l,"movement",get_movement,set_movement,true);
		addMember(l,"onDragStarted",get_onDragStarted,set_onDragStarted,true);
		// panel and the two axis checks are registered with null setters, so Lua has no wrapper
		// for assigning them.
		addMember(l,"panel",get_panel,null,true);
		addMember(l,"canMoveHorizontally",get_canMoveHorizontally,null,true);
		addMember(l,"canMoveVertically",get_canMoveVertically,null,true);
		createTypeMetatable(l,null, typeof(UIScrollView),typeof(UnityEngine.MonoBehaviour));
	}
}
