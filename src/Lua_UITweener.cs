/*
 * Gives Lua scripts control of a UITweener: playback calls, finish callbacks, timing fields, the
 * shared static current tweener and the enum style. Lua functions passed to SetOnFinished or
 * AddOnFinished are turned into EventDelegate.Callback by LuaDelegation.checkDelegate before they
 * reach the tweener. Play is the only overloaded entry and picks its form by counting and typing
 * the arguments; every other callback has one fixed shape. Each callback pushes true ahead of any
 * results and returns how many values it left on the stack.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UITweener : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetOnFinished(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			EventDelegate.Callback a1;
			// The Lua function in slot 2 becomes a C# delegate here. This wrapper passes it to
			// SetOnFinished; AddOnFinished below passes the same kind of delegate to AddOnFinished
			// instead.
			LuaDelegation.checkDelegate(l,2,out a1);
			self.SetOnFinished(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddOnFinished(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			EventDelegate.Callback a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			self.AddOnFinished(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Play(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			// argc counts every value on the stack, self included. So tw:Play() gives argc 1 and
			// tw:Play(true) gives argc 2.
			int argc = LuaDLL.lua_gettop(l);
			// The first test is the call with nothing after self. It is checked before the bool
			// form.
			if(matchType(l,argc,2)){
				self.Play();
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(bool))){
				bool a1;
				checkType(l,2,out a1);
				self.Play(a1);
				pushValue(l,true);
				return 1;
			}
			// When no form matches, the code does not raise a Lua error. It returns two values,
			// false and a message string, so only the leading flag shows the failure.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Play to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayForward(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			self.PlayForward();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayReverse(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			self.PlayReverse();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetToBeginning(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			self.ResetToBeginning();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_current(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,UITweener.current);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_current(IntPtr l) {
		try {
			UITweener v;
			checkType(l,2,out v);
			UITweener.current=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_style(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			pushValue(l,true);
			// Style goes to Lua as its integer value, so scripts compare it against numbers;
			// set_style turns a number back into the enum with checkEnum.
			pushEnum(l,(int)self.style);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_style(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			UITweener.Style v;
			checkEnum(l,2,out v);
			self.style=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_delay(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.delay);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_delay(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.delay=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_duration(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.duration);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_duration(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.duration=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_tweenGroup(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.tweenGroup);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_tweenGroup(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.tweenGroup=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onFinished(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onFinished);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onFinished(IntPtr l) {
		try {
			UITweener self=(UITweener)checkSelf(l);
			System.Collections.Generic.List<EventDelegate> v;
			checkType(l,2,out v);
			// The new list object replaces onFinished as a whole, including any callbacks added
			// before.
			self.onFinished=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UITweener");
		addMember(l,SetOnFinished);
		addMember(l,AddOnFinished);
		addMember(l,Play);
		addMember(l,PlayForward);
		addMember(l,PlayReverse);
		addMember(l,ResetToBeginning);
		// current is registered with the static flag false; the fields after it are instance
		// members and use true.
		addMember(l,"current",get_current,set_current,false);
		addMember(l,"style",get_style,set_style,true);
		addMember(l,"delay",get_delay,set_delay,true);
		addMember(l,"duration",get_duration,set_duration,true);
		addMember(l,"tweenGroup",get_tweenGroup,set_tweenGroup,true);
		addMember(l,"onFinished",get_onFinished,set_onFinished,true);
		// MonoBehaviour is named as the parent type of the UITweener metatable.
		createTypeMetatable(l,null, typeof(UITweener),typeof(UnityEngine.MonoBehaviour));
	}
}
