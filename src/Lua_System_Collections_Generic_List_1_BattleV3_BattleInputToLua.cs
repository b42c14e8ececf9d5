/*
 * Exposes a List<BattleV3.BattleInputToLua> to Lua scripts through SLua. reg builds a type table
 * that names each wrapper and the constructor. Every wrapper is a static callback that Lua calls
 * with the list at stack index 1 and its arguments from index 2 on. A wrapper reads the list with
 * checkSelf, converts arguments with checkType or LuaDelegation.checkDelegate, calls the matching
 * List<T> member, and pushes true followed by any result. Overloaded members try their typed
 * argument lists in order and push false plus a message when none fits. Any thrown exception goes
 * to error instead of leaving the callback.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_System_Collections_Generic_List_1_BattleV3_BattleInputToLua : LuaObject {
	/// <summary>
	/// Builds a new list for Lua. Stack index 1 holds the type table, so arguments start at index
	/// 2. The branches are tested in order: no extra argument gives an empty list, and an
	/// enumerable has its elements copied at once, so later changes to the source are not seen. An
	/// int sets the starting capacity; a negative value makes the List constructor throw, and error
	/// reports it. The return count tells Lua how many values were pushed: true and the list, or
	/// false and a message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				var o=new System.Collections.Generic.List<BattleV3.BattleInputToLua>();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IEnumerable<BattleV3.BattleInputToLua>))){
				System.Collections.Generic.IEnumerable<BattleV3.BattleInputToLua> a1;
				checkType(l,2,out a1);
				var o=new System.Collections.Generic.List<BattleV3.BattleInputToLua>(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int))){
				int a1;
				checkType(l,2,out a1);
				var o=new System.Collections.Generic.List<BattleV3.BattleInputToLua>(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Reached when no signature matches, for example a single string argument. False and
			// the message come back as two ordinary values instead of a raised error, so the
			// caller must test the first result.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function System.Collections.Generic.List<BattleV3.BattleInputToLua> to call");
			return 2;
		}
		catch(Exception e) {
			// Every wrapper ends this way. A failed conversion, or an exception from List itself
			// such as ArgumentOutOfRangeException, reaches the Lua caller through error instead of
			// escaping the callback.
			return error(l,e);
		}
	}
	/// <summary>
	/// Appends at position Count, and duplicates are allowed. Only the success flag is pushed, so
	/// the single return value is true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Add(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			BattleV3.BattleInputToLua a1;
			checkType(l,2,out a1);
			self.Add(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Appends the elements of the enumerable in their enumeration order. A null argument makes
	/// List throw ArgumentNullException, which is reported through error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddRange(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			System.Collections.Generic.IEnumerable<BattleV3.BattleInputToLua> a1;
			checkType(l,2,out a1);
			self.AddRange(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The read-only wrapper shares the list's storage and is not a copy, so Lua sees later Add or
	/// Remove calls made on this list through it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AsReadOnly(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			var ret=self.AsReadOnly();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The list must already be sorted by the same ordering the search uses, or the result has no
	/// meaning. A hit gives the element's index. A miss gives the bitwise complement of the next
	/// larger element's index: searching a value that falls between elements 0 and 1 yields ~1,
	/// which is -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int BinarySearch(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua))){
				BattleV3.BattleInputToLua a1;
				checkType(l,2,out a1);
				var ret=self.BinarySearch(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua),typeof(System.Collections.Generic.IComparer<BattleV3.BattleInputToLua>))){
				BattleV3.BattleInputToLua a1;
				checkType(l,2,out a1);
				System.Collections.Generic.IComparer<BattleV3.BattleInputToLua> a2;
				checkType(l,3,out a2);
				var ret=self.BinarySearch(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(BattleV3.BattleInputToLua),typeof(System.Collections.Generic.IComparer<BattleV3.BattleInputToLua>))){
				int a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				BattleV3.BattleInputToLua a3;
				checkType(l,4,out a3);
				System.Collections.Generic.IComparer<BattleV3.BattleInputToLua> a4;
				checkType(l,5,out a4);
				var ret=self.BinarySearch(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function BinarySearch to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Sets Count to 0 but keeps the allocated Capacity; TrimExcess is what releases the space.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Clear(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			self.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Equality uses EqualityComparer&lt;T&gt;.Default, so a reference type without an Equals
	/// override matches by identity only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Contains(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			BattleV3.BattleInputToLua a1;
			checkType(l,2,out a1);
			var ret=self.Contains(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Copies into a C# array that is already on the stack. The target must have room, or List
	/// throws ArgumentException. The forms copy the whole list to the array start, the whole list
	/// to a given array position, or a counted span.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CopyTo(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua[]))){
				BattleV3.BattleInputToLua[] a1;
				checkType(l,2,out a1);
				self.CopyTo(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua[]),typeof(int))){
				BattleV3.BattleInputToLua[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				self.CopyTo(a1,a2);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(BattleV3.BattleInputToLua[]),typeof(int),typeof(int))){
				int a1;
				checkType(l,2,out a1);
				BattleV3.BattleInputToLua[] a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				int a4;
				checkType(l,5,out a4);
				self.CopyTo(a1,a2,a3,a4);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function CopyTo to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Grows storage to hold at least the requested number of elements and pushes the capacity that
	/// results. Asking for less does nothing: with capacity 8, a request of 5 returns 8.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EnsureCapacity(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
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
	/// <summary>
	/// The Lua function is wrapped as a Predicate and called on each element until one returns
	/// true. An empty list gives false without any call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Exists(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			System.Predicate<BattleV3.BattleInputToLua> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			var ret=self.Exists(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Pushes the first match, or default(T) when none matches, so a miss cannot be told apart from
	/// a stored default value. FindIndex returns -1 instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Find(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			System.Predicate<BattleV3.BattleInputToLua> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			var ret=self.Find(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Returns a new list holding the matches in their original order. Adding to it or removing
	/// from it leaves this list unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindAll(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			System.Predicate<BattleV3.BattleInputToLua> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			var ret=self.FindAll(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// There are three forms: (pred), (start, pred) and (start, count, pred). With (2, 3, pred),
	/// only positions 2 to 4 are tested. A miss gives -1, and a start past Count throws.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindIndex(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(System.Predicate<BattleV3.BattleInputToLua>))){
				System.Predicate<BattleV3.BattleInputToLua> a1;
				LuaDelegation.checkDelegate(l,2,out a1);
				var ret=self.FindIndex(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(System.Predicate<BattleV3.BattleInputToLua>))){
				int a1;
				checkType(l,2,out a1);
				System.Predicate<BattleV3.BattleInputToLua> a2;
				LuaDelegation.checkDelegate(l,3,out a2);
				var ret=self.FindIndex(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Predicate<BattleV3.BattleInputToLua>))){
				int a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.Predicate<BattleV3.BattleInputToLua> a3;
				LuaDelegation.checkDelegate(l,4,out a3);
				var ret=self.FindIndex(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function FindIndex to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Scans from the last element backwards and returns the first match found that way, or
	/// default(T) if none matches.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindLast(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			System.Predicate<BattleV3.BattleInputToLua> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			var ret=self.FindLast(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The search runs backwards. The int form's start is the position where the scan begins, and
	/// count runs toward index 0: (4, 2, pred) tests 4 and then 3. A miss gives -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindLastIndex(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(System.Predicate<BattleV3.BattleInputToLua>))){
				System.Predicate<BattleV3.BattleInputToLua> a1;
				LuaDelegation.checkDelegate(l,2,out a1);
				var ret=self.FindLastIndex(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(System.Predicate<BattleV3.BattleInputToLua>))){
				int a1;
				checkType(l,2,out a1);
				System.Predicate<BattleV3.BattleInputToLua> a2;
				LuaDelegation.checkDelegate(l,3,out a2);
				var ret=self.FindLastIndex(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Predicate<BattleV3.BattleInputToLua>))){
				int a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.Predicate<BattleV3.BattleInputToLua> a3;
				LuaDelegation.checkDelegate(l,4,out a3);
				var ret=self.FindLastIndex(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function FindLastIndex to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Calls the Lua function once per element, in order. If the callback adds or removes elements
	/// of this same list, List&lt;T&gt;.ForEach throws InvalidOperationException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ForEach(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			System.Action<BattleV3.BattleInputToLua> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			self.ForEach(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// List&lt;T&gt;.Enumerator is a struct, so it is boxed when pushed. After any change to the
	/// list, MoveNext on it throws InvalidOperationException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEnumerator(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			var ret=self.GetEnumerator();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Makes a shallow copy of count elements starting at index. (1, 2) on four elements gives
	/// elements 1 and 2, and a range that ends past Count throws ArgumentException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetRange(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			int a2;
			checkType(l,3,out a2);
			var ret=self.GetRange(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Indices here are zero-based as in C#, not one-based as in Lua tables, and a miss gives -1.
	/// The optional start and count limit the forward search: (item, 1, 3) looks at positions 1 to
	/// 3 only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IndexOf(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua))){
				BattleV3.BattleInputToLua a1;
				checkType(l,2,out a1);
				var ret=self.IndexOf(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua),typeof(int))){
				BattleV3.BattleInputToLua a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.IndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua),typeof(int),typeof(int))){
				BattleV3.BattleInputToLua a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				var ret=self.IndexOf(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function IndexOf to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The index may equal Count, which appends; a larger index throws. Elements from the index
	/// onward shift one place right.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Insert(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			BattleV3.BattleInputToLua a2;
			checkType(l,3,out a2);
			self.Insert(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Inserts every element of the enumerable at the index, keeping their order. The existing
	/// elements from that index move right by the number inserted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InsertRange(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			System.Collections.Generic.IEnumerable<BattleV3.BattleInputToLua> a2;
			checkType(l,3,out a2);
			self.InsertRange(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Searches backwards. In (item, 4, 2) the scan starts at position 4 and also checks 3, then
	/// gives -1 if neither is equal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LastIndexOf(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua))){
				BattleV3.BattleInputToLua a1;
				checkType(l,2,out a1);
				var ret=self.LastIndexOf(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua),typeof(int))){
				BattleV3.BattleInputToLua a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.LastIndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(BattleV3.BattleInputToLua),typeof(int),typeof(int))){
				BattleV3.BattleInputToLua a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				var ret=self.LastIndexOf(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function LastIndexOf to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Removes only the first equal element and pushes whether one was found, so duplicates need
	/// repeated calls or RemoveAll.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Remove(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			BattleV3.BattleInputToLua a1;
			checkType(l,2,out a1);
			var ret=self.Remove(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Removes every element the Lua predicate accepts and pushes how many went. For example, three
	/// matches out of five leave Count at 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveAll(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			System.Predicate<BattleV3.BattleInputToLua> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			var ret=self.RemoveAll(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Later elements shift left. Code that removes while walking forward by index will therefore
	/// skip the element that moves into the freed slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveAt(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			self.RemoveAt(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Removes count elements from the index; (0, 2) drops the first two. When index plus count
	/// exceeds Count, List throws ArgumentException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveRange(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			int a2;
			checkType(l,3,out a2);
			self.RemoveRange(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// With no arguments the whole list is reversed. The (index, count) form turns only a span
	/// around: (1, 3) on a,b,c,d,e gives a,d,c,b,e.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Reverse(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				self.Reverse();
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				int a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				self.Reverse(a1,a2);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Reverse to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Copies count elements starting at index into a new list, like GetRange. The original list
	/// keeps its contents.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Slice(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			int a2;
			checkType(l,3,out a2);
			var ret=self.Slice(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// List&lt;T&gt;.Sort is not stable, so equal elements may change their relative order. The
	/// no-argument form uses Comparer&lt;T&gt;.Default and throws InvalidOperationException when
	/// the element type has no default ordering.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Sort(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				self.Sort();
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Collections.Generic.IComparer<BattleV3.BattleInputToLua>))){
				System.Collections.Generic.IComparer<BattleV3.BattleInputToLua> a1;
				checkType(l,2,out a1);
				self.Sort(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Comparison<BattleV3.BattleInputToLua>))){
				System.Comparison<BattleV3.BattleInputToLua> a1;
				LuaDelegation.checkDelegate(l,2,out a1);
				self.Sort(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int),typeof(System.Collections.Generic.IComparer<BattleV3.BattleInputToLua>))){
				int a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.Collections.Generic.IComparer<BattleV3.BattleInputToLua> a3;
				checkType(l,4,out a3);
				self.Sort(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Sort to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The array is a separate copy. Later writes to the list or to the array do not affect the
	/// other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToArray(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			var ret=self.ToArray();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Shrinks Capacity to Count. List&lt;T&gt; skips the reallocation when the list already fills
	/// roughly 90 percent or more of its capacity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TrimExcess(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			self.TrimExcess();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Stops at the first element the predicate rejects. An empty list gives true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TrueForAll(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			System.Predicate<BattleV3.BattleInputToLua> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			var ret=self.TrueForAll(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Index v is zero-based. A negative v, or one equal to or above Count, makes the indexer throw
	/// ArgumentOutOfRangeException, and error reports it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getItem(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int v;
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
	/// <summary>
	/// Replaces an existing slot and cannot grow the list: v must be below Count. Use Add or Insert
	/// to extend it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int setItem(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int v;
			checkType(l,2,out v);
			BattleV3.BattleInputToLua c;
			checkType(l,3,out c);
			self[v]=c;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Capacity is the number of allocated slots and is never below Count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Capacity(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Capacity);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Setting Capacity below Count throws ArgumentOutOfRangeException. For example, a list holding
	/// 3 items rejects 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Capacity(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.Capacity=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Count is the number of stored elements, which is the valid upper bound for getItem and
	/// setItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count(IntPtr l) {
		try {
			System.Collections.Generic.List<BattleV3.BattleInputToLua> self=(System.Collections.Generic.List<BattleV3.BattleInputToLua>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Count);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// getTypeTable opens the table under the given name, and each addMember call adds one wrapper
	/// under its method name. createTypeMetatable then finishes the type with the constructor and
	/// the C# type, so any new member must be added before that final call.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"System.Collections.Generic.List_BattleV3_BattleInputToLua");
		addMember(l,Add);
		addMember(l,AddRange);
		addMember(l,AsReadOnly);
		addMember(l,BinarySearch);
		addMember(l,Clear);
		addMember(l,Contains);
		addMember(l,CopyTo);
		addMember(l,EnsureCapacity);
		addMember(l,Exists);
		addMember(l,Find);
		addMember(l,FindAll);
		addMember(l,FindIndex);
		addMember(l,FindLast);
		addMember(l,FindLastIndex);
		addMember(l,ForEach);
		addMember(l,GetEnumerator);
		addMember(l,GetRange);
		addMember(l,IndexOf);
		addMember(l,Insert);
		addMember(l,InsertRange);
		addMember(l,LastIndexOf);
		addMember(l,Remove);
		addMember(l,RemoveAll);
		addMember(l,RemoveAt);
		addMember(l,RemoveRange);
		addMember(l,Reverse);
		addMember(l,Slice);
		addMember(l,Sort);
		addMember(l,ToArray);
		addMember(l,TrimExcess);
		addMember(l,TrueForAll);
		addMember(l,getItem);
		addMember(l,setItem);
		// Capacity is given both a getter and a setter. Count is passed a null setter, so Lua can
		// read it but not assign it.
		addMember(l,"Capacity",get_Capacity,set_Capacity,true);
		addMember(l,"Count",get_Count,null,true);
		createTypeMetatable(l,constructor, typeof(System.Collections.Generic.List<BattleV3.BattleInputToLua>));
	}
}
