/*
 * Binds Tupple<string, System.Action> to Lua as Tupple_string_System_Action, so scripts can build
 * one and read or replace its string and its Action. Any Action supplied from Lua passes through
 * LuaDelegation.checkDelegate, which turns the Lua value into a delegate that C# can invoke.
 * Results come back as true followed by the value, and exceptions are routed to error.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_Tupple_2_string_System_Action : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// Position 1 alone yields an empty Tupple. With positions 2 and 3, the string and the
			// Action are passed to the two-argument constructor.
			if(matchType(l,argc,2)){
				var o=new Tupple<string, System.Action>();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.Action))){
				string a1;
				checkType(l,2,out a1);
				System.Action a2;
				LuaDelegation.checkDelegate(l,3,out a2);
				var o=new Tupple<string, System.Action>(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// No overload matched, so false and a message are returned as results instead of being
			// raised as a Lua error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Tupple<string, System.Action> to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Item1(IntPtr l) {
		try {
			Tupple<string, System.Action> self=(Tupple<string, System.Action>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Item1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Item1(IntPtr l) {
		try {
			Tupple<string, System.Action> self=(Tupple<string, System.Action>)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.Item1=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Item2(IntPtr l) {
		try {
			Tupple<string, System.Action> self=(Tupple<string, System.Action>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Item2);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Item2(IntPtr l) {
		try {
			Tupple<string, System.Action> self=(Tupple<string, System.Action>)checkSelf(l);
			System.Action v;
			// The replacement Action is a delegate, so it is read with checkDelegate and not with
			// checkType.
			LuaDelegation.checkDelegate(l,2,out v);
			self.Item2=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Tupple_string_System_Action");
		addMember(l,"Item1",get_Item1,set_Item1,true);
		addMember(l,"Item2",get_Item2,set_Item2,true);
		createTypeMetatable(l,constructor, typeof(Tupple<string, System.Action>));
	}
}
