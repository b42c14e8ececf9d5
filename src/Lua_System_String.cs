/*
 * Exposes System.String to Lua scripts through SLua, one static native callback per String member.
 * Instance callbacks take the receiver from stack index 1 with checkSelf and their arguments from
 * index 2. Callbacks whose names end in _s wrap static String members: they call no checkSelf and
 * read arguments from index 1. Each callback pushes a success flag, then the result. Where String
 * has several overloads, the signatures are tested in a fixed order and the first that fits is
 * called; if none fits, false and a message are pushed. Strings are immutable, so every
 * transforming call pushes a new string and leaves the receiver unchanged.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Unity's Preserve attribute keeps code stripping from removing this class.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_System_String : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(char[]))){
				char[] a1;
				checkType(l,2,out a1);
				var o=new string(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int))){
				char a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				// new string(a1, a2) repeats the char: ('x', 3) gives "xxx", and a count of 0
				// gives an empty string.
				var o=new string(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int),typeof(int))){
				char[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				// The second and third arguments are a start index and a length: ['a','b','c']
				// with 1 and 2 gives "bc".
				var o=new string(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function string to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Clone(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			// String.Clone returns the same instance rather than a new string, which is harmless
			// because strings cannot change.
			var ret=self.Clone();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Compare_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(string))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				var ret=string.Compare(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(bool))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				bool a3;
				checkType(l,3,out a3);
				var ret=string.Compare(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				checkEnum(l,3,out a3);
				var ret=string.Compare(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(bool),typeof(System.Globalization.CultureInfo))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				bool a3;
				checkType(l,3,out a3);
				System.Globalization.CultureInfo a4;
				checkType(l,4,out a4);
				var ret=string.Compare(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(System.Globalization.CultureInfo),typeof(System.Globalization.CompareOptions))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				System.Globalization.CultureInfo a3;
				checkType(l,3,out a3);
				System.Globalization.CompareOptions a4;
				checkEnum(l,4,out a4);
				var ret=string.Compare(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int))){
				string a1;
				checkType(l,1,out a1);
				int a2;
				checkType(l,2,out a2);
				string a3;
				checkType(l,3,out a3);
				int a4;
				checkType(l,4,out a4);
				int a5;
				checkType(l,5,out a5);
				var ret=string.Compare(a1,a2,a3,a4,a5);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int),typeof(bool))){
				string a1;
				checkType(l,1,out a1);
				int a2;
				checkType(l,2,out a2);
				string a3;
				checkType(l,3,out a3);
				int a4;
				checkType(l,4,out a4);
				int a5;
				checkType(l,5,out a5);
				bool a6;
				checkType(l,6,out a6);
				var ret=string.Compare(a1,a2,a3,a4,a5,a6);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int),typeof(System.StringComparison))){
				string a1;
				checkType(l,1,out a1);
				int a2;
				checkType(l,2,out a2);
				string a3;
				checkType(l,3,out a3);
				int a4;
				checkType(l,4,out a4);
				int a5;
				checkType(l,5,out a5);
				System.StringComparison a6;
				checkEnum(l,6,out a6);
				var ret=string.Compare(a1,a2,a3,a4,a5,a6);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int),typeof(bool),typeof(System.Globalization.CultureInfo))){
				string a1;
				checkType(l,1,out a1);
				int a2;
				checkType(l,2,out a2);
				string a3;
				checkType(l,3,out a3);
				int a4;
				checkType(l,4,out a4);
				int a5;
				checkType(l,5,out a5);
				bool a6;
				checkType(l,6,out a6);
				System.Globalization.CultureInfo a7;
				checkType(l,7,out a7);
				var ret=string.Compare(a1,a2,a3,a4,a5,a6,a7);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int),typeof(System.Globalization.CultureInfo),typeof(System.Globalization.CompareOptions))){
				string a1;
				checkType(l,1,out a1);
				int a2;
				checkType(l,2,out a2);
				string a3;
				checkType(l,3,out a3);
				int a4;
				checkType(l,4,out a4);
				int a5;
				checkType(l,5,out a5);
				System.Globalization.CultureInfo a6;
				checkType(l,6,out a6);
				System.Globalization.CompareOptions a7;
				checkEnum(l,7,out a7);
				var ret=string.Compare(a1,a2,a3,a4,a5,a6,a7);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Compare to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CompareOrdinal_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(string))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				var ret=string.CompareOrdinal(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(int),typeof(string),typeof(int),typeof(int))){
				string a1;
				checkType(l,1,out a1);
				int a2;
				checkType(l,2,out a2);
				string a3;
				checkType(l,3,out a3);
				int a4;
				checkType(l,4,out a4);
				int a5;
				checkType(l,5,out a5);
				var ret=string.CompareOrdinal(a1,a2,a3,a4,a5);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function CompareOrdinal to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CompareTo(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// The object overload throws ArgumentException when the argument is neither null nor a
			// string. Any string compares greater than null, so "abc".CompareTo(null) is 1.
			if(matchType(l,argc,2,typeof(object))){
				object a1;
				checkType(l,2,out a1);
				var ret=self.CompareTo(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.CompareTo(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function CompareTo to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Concat_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(System.Collections.Generic.IEnumerable<string>))){
				System.Collections.Generic.IEnumerable<string> a1;
				checkType(l,1,out a1);
				var ret=string.Concat(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(object))){
				object a1;
				checkType(l,1,out a1);
				var ret=string.Concat(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(object[]))){
				object[] a1;
				// checkParams is used where the .NET parameter is a params array, here and in
				// Format, Join, Split and the Trim family.
				checkParams(l,1,out a1);
				var ret=string.Concat(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string[]))){
				string[] a1;
				checkParams(l,1,out a1);
				var ret=string.Concat(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(object),typeof(object))){
				object a1;
				checkType(l,1,out a1);
				object a2;
				checkType(l,2,out a2);
				var ret=string.Concat(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				var ret=string.Concat(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(object),typeof(object),typeof(object))){
				object a1;
				checkType(l,1,out a1);
				object a2;
				checkType(l,2,out a2);
				object a3;
				checkType(l,3,out a3);
				var ret=string.Concat(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(string))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				string a3;
				checkType(l,3,out a3);
				var ret=string.Concat(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(string),typeof(string))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				string a3;
				checkType(l,3,out a3);
				string a4;
				checkType(l,4,out a4);
				var ret=string.Concat(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Concat to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Contains(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// The char form checks for one UTF-16 unit. The string form is ordinal, and a null
			// needle throws ArgumentNullException. Every string contains the empty string, so
			// Contains("") is true.
			if(matchType(l,argc,2,typeof(char))){
				char a1;
				checkType(l,2,out a1);
				var ret=self.Contains(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.Contains(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(System.StringComparison))){
				char a1;
				checkType(l,2,out a1);
				System.StringComparison a2;
				checkEnum(l,3,out a2);
				var ret=self.Contains(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				System.StringComparison a2;
				checkEnum(l,3,out a2);
				var ret=self.Contains(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Contains to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CopyTo(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			char[] a2;
			checkType(l,3,out a2);
			int a3;
			checkType(l,4,out a3);
			int a4;
			checkType(l,5,out a4);
			self.CopyTo(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EndsWith(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(char))){
				char a1;
				checkType(l,2,out a1);
				var ret=self.EndsWith(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.EndsWith(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				System.StringComparison a2;
				checkEnum(l,3,out a2);
				var ret=self.EndsWith(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(bool),typeof(System.Globalization.CultureInfo))){
				string a1;
				checkType(l,2,out a1);
				bool a2;
				checkType(l,3,out a2);
				System.Globalization.CultureInfo a3;
				checkType(l,4,out a3);
				var ret=self.EndsWith(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function EndsWith to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EnumerateRunes(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			// The enumerator yields Unicode scalar values, so a surrogate pair appears as one rune
			// where GetEnumerator would give two chars.
			var ret=self.EnumerateRunes();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Equals(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// The one-argument form is an ordinal, case-sensitive test, so "a".Equals("A") is
			// false unless the StringComparison form asks for ignore case.
			if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.Equals(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				System.StringComparison a2;
				checkEnum(l,3,out a2);
				var ret=self.Equals(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Equals to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Equals_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(string))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				var ret=string.Equals(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				System.StringComparison a3;
				checkEnum(l,3,out a3);
				var ret=string.Equals(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Equals to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Format_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string),typeof(object))){
				string a1;
				checkType(l,1,out a1);
				object a2;
				checkType(l,2,out a2);
				var ret=string.Format(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(object[]))){
				// The params form collects the values after the format string into one array, so
				// {0} is the first of them.
				string a1;
				checkType(l,1,out a1);
				object[] a2;
				checkParams(l,2,out a2);
				var ret=string.Format(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(System.IFormatProvider),typeof(string),typeof(object))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				object a3;
				checkType(l,3,out a3);
				var ret=string.Format(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(System.IFormatProvider),typeof(string),typeof(object[]))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				object[] a3;
				checkParams(l,3,out a3);
				var ret=string.Format(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(System.IFormatProvider),typeof(System.Text.CompositeFormat),typeof(object[]))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				System.Text.CompositeFormat a2;
				checkType(l,2,out a2);
				object[] a3;
				checkParams(l,3,out a3);
				var ret=string.Format(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(object),typeof(object))){
				string a1;
				checkType(l,1,out a1);
				object a2;
				checkType(l,2,out a2);
				object a3;
				checkType(l,3,out a3);
				var ret=string.Format(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(System.IFormatProvider),typeof(string),typeof(object),typeof(object))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				object a3;
				checkType(l,3,out a3);
				object a4;
				checkType(l,4,out a4);
				var ret=string.Format(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(object),typeof(object),typeof(object))){
				string a1;
				checkType(l,1,out a1);
				object a2;
				checkType(l,2,out a2);
				object a3;
				checkType(l,3,out a3);
				object a4;
				checkType(l,4,out a4);
				var ret=string.Format(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(System.IFormatProvider),typeof(string),typeof(object),typeof(object),typeof(object))){
				System.IFormatProvider a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				object a3;
				checkType(l,3,out a3);
				object a4;
				checkType(l,4,out a4);
				object a5;
				checkType(l,5,out a5);
				var ret=string.Format(a1,a2,a3,a4,a5);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Format to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEnumerator(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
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
	static public int GetHashCode(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			System.StringComparison a1;
			checkEnum(l,2,out a1);
			var ret=self.GetHashCode(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTypeCode(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			// TypeCode is an enum, so it goes out through pushEnum as its integer value instead of
			// through pushValue.
			var ret=self.GetTypeCode();
			pushValue(l,true);
			pushEnum(l,(int)ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IndexOf(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// All forms return -1 on a miss. With a start index the search begins there:
			// "banana".IndexOf('a', 2) is 3. The string forms use current-culture rules unless a
			// StringComparison is given, and an empty needle is found at the start index.
			if(matchType(l,argc,2,typeof(char))){
				char a1;
				checkType(l,2,out a1);
				var ret=self.IndexOf(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.IndexOf(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int))){
				char a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.IndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(System.StringComparison))){
				char a1;
				checkType(l,2,out a1);
				System.StringComparison a2;
				checkEnum(l,3,out a2);
				var ret=self.IndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int))){
				string a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.IndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				System.StringComparison a2;
				checkEnum(l,3,out a2);
				var ret=self.IndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int),typeof(int))){
				char a1;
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
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(int))){
				string a1;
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
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.StringComparison a3;
				checkEnum(l,4,out a3);
				var ret=self.IndexOf(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(int),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				System.StringComparison a4;
				checkEnum(l,5,out a4);
				var ret=self.IndexOf(a1,a2,a3,a4);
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
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IndexOfAny(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(char[]))){
				char[] a1;
				checkType(l,2,out a1);
				var ret=self.IndexOfAny(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int))){
				char[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.IndexOfAny(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int),typeof(int))){
				char[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				var ret=self.IndexOfAny(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function IndexOfAny to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Insert(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			string a2;
			checkType(l,3,out a2);
			// Insert(index, value) returns a new string: "abc".Insert(1, "X") gives "aXc". An
			// index of Length appends; a larger index throws ArgumentOutOfRangeException.
			var ret=self.Insert(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Intern_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Intern returns the pooled instance equal to a1, adding a1 to the pool if none exists
			// yet, so equal interned strings are the same object.
			var ret=string.Intern(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsInterned_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// IsInterned returns the pooled instance if one exists and null otherwise, so Lua
			// receives null for a string that was never interned.
			var ret=string.IsInterned(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsNormalized(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// With no argument this checks Unicode normalization form C; the enum branch picks
			// another form.
			if(matchType(l,argc,2)){
				var ret=self.IsNormalized();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Text.NormalizationForm))){
				System.Text.NormalizationForm a1;
				checkEnum(l,2,out a1);
				var ret=self.IsNormalized(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function IsNormalized to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsNullOrEmpty_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=string.IsNullOrEmpty(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsNullOrWhiteSpace_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=string.IsNullOrWhiteSpace(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Join_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(char),typeof(object[]))){
				char a1;
				checkType(l,1,out a1);
				object[] a2;
				checkParams(l,2,out a2);
				var ret=string.Join(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(char),typeof(string[]))){
				char a1;
				checkType(l,1,out a1);
				string[] a2;
				checkParams(l,2,out a2);
				var ret=string.Join(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(System.Collections.Generic.IEnumerable<string>))){
				string a1;
				checkType(l,1,out a1);
				System.Collections.Generic.IEnumerable<string> a2;
				checkType(l,2,out a2);
				var ret=string.Join(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(object[]))){
				string a1;
				checkType(l,1,out a1);
				object[] a2;
				checkParams(l,2,out a2);
				var ret=string.Join(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string[]))){
				string a1;
				checkType(l,1,out a1);
				string[] a2;
				checkParams(l,2,out a2);
				var ret=string.Join(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(char),typeof(string[]),typeof(int),typeof(int))){
				char a1;
				checkType(l,1,out a1);
				string[] a2;
				checkType(l,2,out a2);
				int a3;
				checkType(l,3,out a3);
				int a4;
				checkType(l,4,out a4);
				var ret=string.Join(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(string[]),typeof(int),typeof(int))){
				string a1;
				checkType(l,1,out a1);
				string[] a2;
				checkType(l,2,out a2);
				int a3;
				checkType(l,3,out a3);
				int a4;
				checkType(l,4,out a4);
				var ret=string.Join(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Join to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LastIndexOf(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// Searches backward and returns -1 on a miss. A start index is where the backward
			// search begins: "banana".LastIndexOf('a', 4) checks 4 and then 3, and returns 3.
			if(matchType(l,argc,2,typeof(char))){
				char a1;
				checkType(l,2,out a1);
				var ret=self.LastIndexOf(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.LastIndexOf(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int))){
				char a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.LastIndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int))){
				string a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.LastIndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				System.StringComparison a2;
				checkEnum(l,3,out a2);
				var ret=self.LastIndexOf(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int),typeof(int))){
				char a1;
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
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(int))){
				string a1;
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
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.StringComparison a3;
				checkEnum(l,4,out a3);
				var ret=self.LastIndexOf(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(int),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				System.StringComparison a4;
				checkEnum(l,5,out a4);
				var ret=self.LastIndexOf(a1,a2,a3,a4);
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
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LastIndexOfAny(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(char[]))){
				char[] a1;
				checkType(l,2,out a1);
				var ret=self.LastIndexOfAny(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int))){
				char[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.LastIndexOfAny(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int),typeof(int))){
				char[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				var ret=self.LastIndexOfAny(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function LastIndexOfAny to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Normalize(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// With no argument this normalizes to form C. A string with invalid Unicode, such as a
			// lone surrogate, throws ArgumentException.
			if(matchType(l,argc,2)){
				var ret=self.Normalize();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Text.NormalizationForm))){
				System.Text.NormalizationForm a1;
				checkEnum(l,2,out a1);
				var ret=self.Normalize(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Normalize to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PadLeft(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(int))){
				int a1;
				checkType(l,2,out a1);
				var ret=self.PadLeft(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(char))){
				int a1;
				checkType(l,2,out a1);
				char a2;
				checkType(l,3,out a2);
				var ret=self.PadLeft(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function PadLeft to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PadRight(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(int))){
				int a1;
				checkType(l,2,out a1);
				var ret=self.PadRight(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(char))){
				int a1;
				checkType(l,2,out a1);
				char a2;
				checkType(l,3,out a2);
				var ret=self.PadRight(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function PadRight to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Remove(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(int))){
				int a1;
				checkType(l,2,out a1);
				var ret=self.Remove(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				int a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.Remove(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Remove to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Replace(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(char),typeof(char))){
				char a1;
				checkType(l,2,out a1);
				char a2;
				checkType(l,3,out a2);
				var ret=self.Replace(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(string))){
				string a1;
				checkType(l,2,out a1);
				string a2;
				checkType(l,3,out a2);
				var ret=self.Replace(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				string a2;
				checkType(l,3,out a2);
				System.StringComparison a3;
				checkEnum(l,4,out a3);
				var ret=self.Replace(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(string),typeof(bool),typeof(System.Globalization.CultureInfo))){
				string a1;
				checkType(l,2,out a1);
				string a2;
				checkType(l,3,out a2);
				bool a3;
				checkType(l,4,out a3);
				System.Globalization.CultureInfo a4;
				checkType(l,5,out a4);
				var ret=self.Replace(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Replace to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ReplaceLineEndings(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				var ret=self.ReplaceLineEndings();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.ReplaceLineEndings(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function ReplaceLineEndings to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Split(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// The params char[] form splits on any of the chars, and an empty array means split on
			// whitespace. Empty pieces are kept unless RemoveEmptyEntries is given: "a,,b" split
			// on ',' gives ["a","","b"], or ["a","b"] with that option.
			if(matchType(l,argc,2,typeof(char[]))){
				char[] a1;
				checkParams(l,2,out a1);
				var ret=self.Split(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(System.StringSplitOptions))){
				char a1;
				checkType(l,2,out a1);
				System.StringSplitOptions a2;
				checkEnum(l,3,out a2);
				var ret=self.Split(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int))){
				char[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.Split(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(System.StringSplitOptions))){
				char[] a1;
				checkType(l,2,out a1);
				System.StringSplitOptions a2;
				checkEnum(l,3,out a2);
				var ret=self.Split(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringSplitOptions))){
				string a1;
				checkType(l,2,out a1);
				System.StringSplitOptions a2;
				checkEnum(l,3,out a2);
				var ret=self.Split(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string[]),typeof(System.StringSplitOptions))){
				string[] a1;
				checkType(l,2,out a1);
				System.StringSplitOptions a2;
				checkEnum(l,3,out a2);
				var ret=self.Split(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char),typeof(int),typeof(System.StringSplitOptions))){
				char a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.StringSplitOptions a3;
				checkEnum(l,4,out a3);
				var ret=self.Split(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]),typeof(int),typeof(System.StringSplitOptions))){
				char[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.StringSplitOptions a3;
				checkEnum(l,4,out a3);
				var ret=self.Split(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(int),typeof(System.StringSplitOptions))){
				string a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.StringSplitOptions a3;
				checkEnum(l,4,out a3);
				var ret=self.Split(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string[]),typeof(int),typeof(System.StringSplitOptions))){
				string[] a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				System.StringSplitOptions a3;
				checkEnum(l,4,out a3);
				var ret=self.Split(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Split to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartsWith(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// The char form checks the first UTF-16 unit and is false for an empty receiver. The
			// string form uses current-culture rules unless a StringComparison or culture is
			// given.
			if(matchType(l,argc,2,typeof(char))){
				char a1;
				checkType(l,2,out a1);
				var ret=self.StartsWith(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string))){
				string a1;
				checkType(l,2,out a1);
				var ret=self.StartsWith(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(System.StringComparison))){
				string a1;
				checkType(l,2,out a1);
				System.StringComparison a2;
				checkEnum(l,3,out a2);
				var ret=self.StartsWith(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(bool),typeof(System.Globalization.CultureInfo))){
				string a1;
				checkType(l,2,out a1);
				bool a2;
				checkType(l,3,out a2);
				System.Globalization.CultureInfo a3;
				checkType(l,4,out a3);
				var ret=self.StartsWith(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function StartsWith to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Substring(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2,typeof(int))){
				int a1;
				checkType(l,2,out a1);
				var ret=self.Substring(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				int a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.Substring(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Substring to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToCharArray(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// ToCharArray returns a new array each call; the (start, length) form copies only that
			// range: "abcd" with 1 and 2 gives ['b','c'].
			if(matchType(l,argc,2)){
				var ret=self.ToCharArray();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(int),typeof(int))){
				int a1;
				checkType(l,2,out a1);
				int a2;
				checkType(l,3,out a2);
				var ret=self.ToCharArray(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function ToCharArray to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToLower(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// The no-argument form lowercases by the current culture's rules, so results can
			// differ between cultures; ToLowerInvariant avoids that.
			if(matchType(l,argc,2)){
				var ret=self.ToLower();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Globalization.CultureInfo))){
				System.Globalization.CultureInfo a1;
				checkType(l,2,out a1);
				var ret=self.ToLower(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function ToLower to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToLowerInvariant(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			// Invariant rules give the same result regardless of the current culture.
			var ret=self.ToLowerInvariant();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToString(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			System.IFormatProvider a1;
			checkType(l,2,out a1);
			// String.ToString with a provider returns the string itself; the provider does not
			// change the result.
			var ret=self.ToString(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToUpper(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,2)){
				var ret=self.ToUpper();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(System.Globalization.CultureInfo))){
				System.Globalization.CultureInfo a1;
				checkType(l,2,out a1);
				var ret=self.ToUpper(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function ToUpper to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToUpperInvariant(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			var ret=self.ToUpperInvariant();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Trim(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// With no argument, whitespace is trimmed from both ends; with chars, only those chars
			// are: "xxhixx".Trim('x') gives "hi". An empty params array also means whitespace.
			if(matchType(l,argc,2)){
				var ret=self.Trim();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char))){
				char a1;
				checkType(l,2,out a1);
				var ret=self.Trim(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]))){
				char[] a1;
				checkParams(l,2,out a1);
				var ret=self.Trim(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Trim to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TrimEnd(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// Trims only the end: "hi!!".TrimEnd('!') gives "hi".
			if(matchType(l,argc,2)){
				var ret=self.TrimEnd();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char))){
				char a1;
				checkType(l,2,out a1);
				var ret=self.TrimEnd(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]))){
				char[] a1;
				checkParams(l,2,out a1);
				var ret=self.TrimEnd(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function TrimEnd to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TrimStart(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int argc = LuaDLL.lua_gettop(l);
			// Trims only the start: "00042".TrimStart('0') gives "42".
			if(matchType(l,argc,2)){
				var ret=self.TrimStart();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char))){
				char a1;
				checkType(l,2,out a1);
				var ret=self.TrimStart(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,2,typeof(char[]))){
				char[] a1;
				checkParams(l,2,out a1);
				var ret=self.TrimStart(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function TrimStart to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getItem(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			int v;
			checkType(l,2,out v);
			// v is a zero-based index into UTF-16 units: "abc"[0] is 'a'. An index outside 0 to
			// Length-1 throws IndexOutOfRangeException.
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
	static public int get_Empty(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,string.Empty);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Length(IntPtr l) {
		try {
			string self=(string)checkSelf(l);
			pushValue(l,true);
			// Length counts UTF-16 units, not characters, so a character outside the Basic
			// Multilingual Plane counts as 2.
			pushValue(l,self.Length);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// All member registration must happen after getTypeTable opens the System.String table and
		// before createTypeMetatable is called with the constructor and the string type.
		getTypeTable(l,"System.String");
		addMember(l,Clone);
		addMember(l,Compare_s);
		addMember(l,CompareOrdinal_s);
		addMember(l,CompareTo);
		addMember(l,Concat_s);
		addMember(l,Contains);
		addMember(l,CopyTo);
		addMember(l,EndsWith);
		addMember(l,EnumerateRunes);
		addMember(l,Equals);
		addMember(l,Equals_s);
		addMember(l,Format_s);
		addMember(l,GetEnumerator);
		addMember(l,GetHashCode);
		addMember(l,GetTypeCode);
		addMember(l,IndexOf);
		addMember(l,IndexOfAny);
		addMember(l,Insert);
		addMember(l,Intern_s);
		addMember(l,IsInterned_s);
		addMember(l,IsNormalized);
		addMember(l,IsNullOrEmpty_s);
		addMember(l,IsNullOrWhiteSpace_s);
		addMember(l,Join_s);
		addMember(l,LastIndexOf);
		addMember(l,LastIndexOfAny);
		addMember(l,Normalize);
		addMember(l,PadLeft);
		addMember(l,PadRight);
		addMember(l,Remove);
		addMember(l,Replace);
		addMember(l,ReplaceLineEndings);
		addMember(l,Split);
		addMember(l,StartsWith);
		addMember(l,Substring);
		addMember(l,ToCharArray);
		addMember(l,ToLower);
		addMember(l,ToLowerInvariant);
		addMember(l,ToString);
		addMember(l,ToUpper);
		addMember(l,ToUpperInvariant);
		addMember(l,Trim);
		addMember(l,TrimEnd);
		addMember(l,TrimStart);
		addMember(l,getItem);
		// The last flag is false for the static Empty and true for the instance Length; both are
		// read-only, so null is passed as the setter.
		addMember(l,"Empty",get_Empty,null,false);
		addMember(l,"Length",get_Length,null,true);
		createTypeMetatable(l,constructor, typeof(string));
	}
}
