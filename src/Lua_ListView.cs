/*
 * Binds ListView, a MonoBehaviour, to Lua so scripts can drive a list and supply its callbacks.
 * Each wrapper gets the target object with checkSelf from stack index 1, reads any further
 * argument from index 2, calls the member, and pushes true plus any result. The handler properties
 * store C# delegates built from Lua functions, so whenever ListView invokes one, the Lua function
 * runs. reg registers the methods and the read-write handler properties, then links the type to
 * MonoBehaviour.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_ListView : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetWithPanel(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			bool a1;
			checkType(l,2,out a1);
			self.SetWithPanel(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ReloadData(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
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
			ListView self=(ListView)checkSelf(l);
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
			ListView self=(ListView)checkSelf(l);
			self.ResetPosition();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MoveScrollView(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			// The Vector3 is read from index 2 and passed by value to MoveScrollView.
			UnityEngine.Vector3 a1;
			checkType(l,2,out a1);
			self.MoveScrollView(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopMove(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			self.StopMove();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetItemToTopMove(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			var ret=self.GetItemToTopMove(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ForeachVisible(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			// The Lua function at index 2 is wrapped as an Action<GameObject> and handed to
			// ForeachVisible, which decides how often it is called.
			System.Action<UnityEngine.GameObject> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			self.ForeachVisible(a1);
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
			ListView self=(ListView)checkSelf(l);
			pushValue(l,true);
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
			ListView self=(ListView)checkSelf(l);
			// Assigning with = replaces any handler set earlier, so only the last Lua function
			// given is kept; the other handler setters below do the same with their own
			// signatures.
			System.Func<int> v;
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
	static public int get_getItemHeightHandler(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.getItemHeightHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_getItemHeightHandler(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			// Func<int, float> means the Lua function receives an int and must return a number
			// that converts to float.
			System.Func<int, float> v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.getItemHeightHandler=v;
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
			ListView self=(ListView)checkSelf(l);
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
			ListView self=(ListView)checkSelf(l);
			// The Lua function receives an int and must return a GameObject.
			System.Func<int, UnityEngine.GameObject> v;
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
			ListView self=(ListView)checkSelf(l);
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
			ListView self=(ListView)checkSelf(l);
			// returnItemHandler, updateItemDataHandler and afterAddItemHandler all take an
			// Action<GameObject, int>, so their Lua functions receive the object first and the int
			// second.
			System.Action<UnityEngine.GameObject, int> v;
			LuaDelegation.checkDelegate(l,2,out v);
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
			ListView self=(ListView)checkSelf(l);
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
			ListView self=(ListView)checkSelf(l);
			System.Action<UnityEngine.GameObject, int> v;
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
			ListView self=(ListView)checkSelf(l);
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
			ListView self=(ListView)checkSelf(l);
			System.Action<UnityEngine.GameObject, int> v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.afterAddItemHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_dragToEndHandler(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dragToEndHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dragToEndHandler(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			// The drag handlers are parameterless Actions: the Lua function receives no arguments,
			// and any value it returns is discarded.
			System.Action v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.dragToEndHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_dragEndFromBottom(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dragEndFromBottom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dragEndFromBottom(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			System.Action v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.dragEndFromBottom=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_dragToStartHandler(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dragToStartHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dragToStartHandler(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			System.Action v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.dragToStartHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_dragAwayFromStartHandler(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dragAwayFromStartHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dragAwayFromStartHandler(IntPtr l) {
		try {
			ListView self=(ListView)checkSelf(l);
			System.Action v;
			LuaDelegation.checkDelegate(l,2,out v);
			self.dragAwayFromStartHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Must run on the Lua state before scripts use ListView; members go into the table opened by
	/// getTypeTable and are finished by createTypeMetatable.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"ListView");
		addMember(l,SetWithPanel);
		addMember(l,ReloadData);
		addMember(l,Clear);
		addMember(l,ResetPosition);
		addMember(l,MoveScrollView);
		addMember(l,StopMove);
		addMember(l,GetItemToTopMove);
		addMember(l,ForeachVisible);
		// Each handler is registered with both a getter and a setter and with true, making it a
		// read-write property on each ListView instance.
		addMember(l,"getItemCountHandler",get_getItemCountHandler,set_getItemCountHandler,true);
		addMember(l,"getItemHeightHandler",get_getItemHeightHandler,set_getItemHeightHandler,true);
		addMember(l,"getItemHandler",get_getItemHandler,set_getItemHandler,true);
		addMember(l,"returnItemHandler",get_returnItemHandler,set_returnItemHandler,true);
		addMember(l,"updateItemDataHandler",get_updateItemDataHandler,set_updateItemDataHandler,true);
		addMember(l,"afterAddItemHandler",get_afterAddItemHandler,set_afterAddItemHandler,true);
		addMember(l,"dragToEndHandler",get_dragToEndHandler,set_dragToEndHandler,true);
		addMember(l,"dragEndFromBottom",get_dragEndFromBottom,set_dragEndFromBottom,true);
		addMember(l,"dragToStartHandler",get_dragToStartHandler,set_dragToStartHandler,true);
		addMember(l,"dragAwayFromStartHandler",get_dragAwayFromStartHandler,set_dragAwayFromStartHandler,true);
		// The null constructor stops Lua from creating a ListView itself, and passing
		// UnityEngine.MonoBehaviour as the base type lets lookups fall through to members bound
		// for that type.
		createTypeMetatable(l,null, typeof(ListView),typeof(UnityEngine.MonoBehaviour));
	}
}
