/*
 * Lets Lua code create and use Dictionary<string, string> through SLua. reg registers the wrappers
 * below on a type table, marks five properties read-only, and ends with a metatable wired to the
 * constructor dispatcher. Each wrapper reads the target dictionary from stack slot 1 via
 * checkSelf, takes its arguments from slot 2 on, invokes the matching .NET member, then pushes
 * true plus any results and returns the number pushed. Any exception from the dictionary is caught
 * and passed to error, whose return value becomes the result count, so .NET failures never escape
 * the callback.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_System_Collections_Generic_Dictionary_2_string_string : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// No arguments after slot 1 gives an empty dictionary compared with the default string
			// comparer.
			if(matchType(l,argc,2)){
				var o=new System.Collections.Generic.Dictionary<string, string>();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IDictionary<string, string>))){
				System.Collections.Generic.IDictionary<string, string> a1;
				checkType(l,2,out a1);
				var o=new System.Collections.Generic.Dictionary<string, string>(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>))){
				System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> a1;
				checkType(l,2,out a1);
				var o=new System.Collections.Generic.Dictionary<string, string>(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IEqualityComparer<string>))){
				System.Collections.Generic.IEqualityComparer<string> a1;
				checkType(l,2,out a1);
				var o=new System.Collections.Generic.Dictionary<string, string>(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int))){
				int a1;
				checkType(l,2,out a1);
				var o=new System.Collections.Generic.Dictionary<string, string>(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IDictionary<string, string>),typeof(System.Collections.Generic.IEqualityComparer<string>))){
				System.Collections.Generic.IDictionary<string, string> a1;
				checkType(l,2,out a1);
				System.Collections.Generic.IEqualityComparer<string> a2;
				checkType(l,3,out a2);
				var o=new System.Collections.Generic.Dictionary<string, string>(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>),typeof(System.Collections.Generic.IEqualityComparer<string>))){
				System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> a1;
				checkType(l,2,out a1);
				System.Collections.Generic.IEqualityComparer<string> a2;
				checkType(l,3,out a2);
				var o=new System.Collections.Generic.Dictionary<string, string>(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(System.Collections.Generic.IEqualityComparer<string>))){
				int a1;
				checkType(l,2,out a1);
				System.Collections.Generic.IEqualityComparer<string> a2;
				checkType(l,3,out a2);
				var o=new System.Collections.Generic.Dictionary<string, string>(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// With no matching overload it pushes false and a message, not an exception, so the
			// caller always receives two values here.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function System.Collections.Generic.Dictionary<string, string> to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Add(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			string a2;
			checkType(l,3,out a2);
			self.Add(a1,a2);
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
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			self.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ContainsKey(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			var ret=self.ContainsKey(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ContainsValue(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			var ret=self.ContainsValue(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EnsureCapacity(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			var ret=self.EnsureCapacity(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEnumerator(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			var ret=self.GetEnumerator();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnDeserialization(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			object a1;
			checkType(l,2,out a1);
			self.OnDeserialization(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Remove(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.Remove(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				string a2;
				var ret=self.Remove(a1,out a2);
				pushValue(l,true);
				pushValue(l,ret);
				pushValue(l,a2);
				return 3;
			}
			// Any other argument shape, such as a numeric key, falls through to this
			// false-plus-message result.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Remove to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TrimExcess(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				self.TrimExcess();
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int))){
				int a1;
				checkType(l,2,out a1);
				self.TrimExcess(a1);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function TrimExcess to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryAdd(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			string a2;
			checkType(l,3,out a2);
			var ret=self.TryAdd(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetValue(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			string a2;
			var ret=self.TryGetValue(a1,out a2);
			pushValue(l,true);
			pushValue(l,ret);
			pushValue(l,a2);
			return 3;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getItem(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			string v;
			checkType(l,2,out v);
			var ret=self[v];
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int setItem(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			string v;
			checkType(l,2,out v);
			string c;
			checkType(l,3,out c);
			self[v]=c;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Comparer(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Comparer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Count);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Capacity(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Capacity);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Keys(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Keys);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Values(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<string, string> self=(System.Collections.Generic.Dictionary<string, string>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Values);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// getTypeTable must come first to open the table the addMember calls populate;
	/// createTypeMetatable last binds constructor for Dictionary&lt;string, string&gt;.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"System.Collections.Generic.Dictionary_string_string");
		addMember(l,Add);
		addMember(l,Clear);
		addMember(l,ContainsKey);
		addMember(l,ContainsValue);
		addMember(l,EnsureCapacity);
		addMember(l,GetEnumerator);
		addMember(l,OnDeserialization);
		addMember(l,Remove);
		addMember(l,TrimExcess);
		addMember(l,TryAdd);
		addMember(l,TryGetValue);
		addMember(l,getItem);
		addMember(l,setItem);
		// Each property gets a getter and null where a setter would go, leaving Comparer, Count,
		// Capacity, Keys and Values readable only.
		addMember(l,"Comparer",get_Comparer,null,true);
		addMember(l,"Count",get_Count,null,true);
		addMember(l,"Capacity",get_Capacity,null,true);
		addMember(l,"Keys",get_Keys,null,true);
		addMember(l,"Values",get_Values,null,true);
		createTypeMetatable(l,constructor, typeof(System.Collections.Generic.Dictionary<string, string>));
	}
}
