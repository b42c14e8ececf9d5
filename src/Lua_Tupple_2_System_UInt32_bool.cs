/*
 * Binds Tupple<uint, bool> to Lua under the name Tupple_uint_bool. It has a constructor that
 * chooses between two overloads and read-write wrappers for Item1 and Item2. Each wrapper signals
 * success by pushing true first, so a getter returns true plus the value and a setter returns only
 * true.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_Tupple_2_System_UInt32_bool : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// argc counts position 1, which is not a constructor argument; the checkType calls
			// show that arguments start at position 2.
			int argc = LuaDLL.lua_gettop(l);
			// The first branch takes nothing beyond position 1 and gives a default Tupple. The
			// second expects a uint at position 2 and a bool at position 3.
			if(matchType(l,argc,2)){
				var o=new Tupple<uint, bool>();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(uint),typeof(bool))){
				uint a1;
				checkType(l,2,out a1);
				bool a2;
				checkType(l,3,out a2);
				var o=new Tupple<uint, bool>(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// When neither overload matches, nothing is thrown: false and a message string come
			// back as two values, so Lua callers must check the first result.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Tupple<uint, bool> to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Item1(IntPtr l) {
		try {
			Tupple<uint, bool> self=(Tupple<uint, bool>)checkSelf(l);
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
			Tupple<uint, bool> self=(Tupple<uint, bool>)checkSelf(l);
			uint v;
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
			Tupple<uint, bool> self=(Tupple<uint, bool>)checkSelf(l);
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
			Tupple<uint, bool> self=(Tupple<uint, bool>)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.Item2=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Tupple_uint_bool");
		addMember(l,"Item1",get_Item1,set_Item1,true);
		addMember(l,"Item2",get_Item2,set_Item2,true);
		createTypeMetatable(l,constructor, typeof(Tupple<uint, bool>));
	}
}
