/*
 * Exposes the static Utils helpers to Lua as functions on the Utils table: config and locale
 * lookups, helpers for game objects in the scene, color and string formatting, MD5 hashing,
 * address handling and a reflective static call. None of these takes self, so arguments are read
 * from slot 1 onward in the order of the C# parameters. Each wrapper pushes true, then any return
 * value or out values, and returns that count. Exceptions from Utils or from the argument reads go
 * to error(l,e). reg adds every function plus two read-only static values, then builds a metatable
 * that has no parent type.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_Utils : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPlayerConfig_s(IntPtr l) {
		try {
			string a1;
			// Three strings are read from slots 1 to 3 and passed in that order. The single result
			// follows the flag.
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			string a3;
			checkType(l,3,out a3);
			var ret=Utils.GetPlayerConfig(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCompatibleLanguage_s(IntPtr l) {
		try {
			proto_structs.Locale a1;
			// The Locale argument arrives as a Lua number and checkEnum turns it into
			// proto_structs.Locale.
			checkEnum(l,1,out a1);
			var ret=Utils.GetCompatibleLanguage(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TranslatePlayerCreateAt_s(IntPtr l) {
		try {
			long a1;
			// The argument is read as a 64-bit long, so values beyond the int range reach Utils
			// without narrowing.
			checkType(l,1,out a1);
			var ret=Utils.TranslatePlayerCreateAt(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetResNameAccordingToLocale_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			System.Type a2;
			// Slot 2 is read as a System.Type and passed with the string from slot 1.
			checkType(l,2,out a2);
			var ret=Utils.GetResNameAccordingToLocale(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetToggleColor_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			UIToggle[] a2;
			// checkParams gathers every argument from slot 2 onward into the UIToggle array, so
			// Lua calls it as SetToggleColor(s, t1, t2, ...) rather than passing one array.
			checkParams(l,2,out a2);
			Utils.SetToggleColor(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EllipsisTextMeshString_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			UnityEngine.TextMesh a2;
			checkType(l,2,out a2);
			float a3;
			checkType(l,3,out a3);
			// The text, TextMesh and float come from slots 1, 2 and 3, and the string returned by
			// Utils is pushed after the flag.
			var ret=Utils.EllipsisTextMeshString(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLayoutFromGUIView_s(IntPtr l) {
		try {
			GUIView a1;
			checkType(l,1,out a1);
			// A single GUIView argument; whatever GetLayoutFromGUIView returns is pushed as the
			// second value.
			var ret=Utils.GetLayoutFromGUIView(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MatchSortingOrder_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			// Reads an int and then a GameObject; nothing beyond the flag is returned.
			Utils.MatchSortingOrder(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ModifySkeletonColor_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			UnityEngine.Color a2;
			checkType(l,2,out a2);
			// The color in slot 2 is a UnityEngine.Color value and is passed with the game object
			// from slot 1.
			Utils.ModifySkeletonColor(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AttachSpine_s(IntPtr l) {
		try {
			UnityEngine.MonoBehaviour a1;
			checkType(l,1,out a1);
			UnityEngine.Transform a2;
			checkType(l,2,out a2);
			string a3;
			checkType(l,3,out a3);
			System.Action<UnityEngine.GameObject> a4;
			// Slot 4 holds a Lua function that is converted to Action<GameObject>. All seven
			// arguments are read by position from slots 1 to 7 in C# parameter order, so their
			// order in Lua must match.
			LuaDelegation.checkDelegate(l,4,out a4);
			bool a5;
			checkType(l,5,out a5);
			int a6;
			checkType(l,6,out a6);
			bool a7;
			checkType(l,7,out a7);
			Utils.AttachSpine(a1,a2,a3,a4,a5,a6,a7);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Assert_s(IntPtr l) {
		try {
			bool a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			// If the assertion throws, the catch block reports it to Lua through error(l,e) like
			// any other failure.
			Utils.Assert(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AssertNotNull_s(IntPtr l) {
		try {
			object a1;
			// The single argument is read as object, the widest type, before it is passed on.
			checkType(l,1,out a1);
			Utils.AssertNotNull(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetActive_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			bool a2;
			checkType(l,2,out a2);
			Utils.SetActive(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddChild_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			bool a4;
			checkType(l,4,out a4);
			// Two GameObjects then two bools are passed straight through. AddChildAndReset below
			// has the same four-slot shape, while AddChildAndKeepLocal takes only the two objects.
			Utils.AddChild(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddChildAndReset_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			bool a3;
			checkType(l,3,out a3);
			bool a4;
			checkType(l,4,out a4);
			Utils.AddChildAndReset(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddChildAndKeepLocal_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			Utils.AddChildAndKeepLocal(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddPrefab_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			UnityEngine.Vector3 a3;
			checkType(l,3,out a3);
			// The Vector3 in slot 3 is passed along with both objects, and AddPrefab's result is
			// pushed after the flag.
			var ret=Utils.AddPrefab(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindChild_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			// The game object and the string are passed to FindChild, and the result is pushed as
			// the second value.
			var ret=Utils.FindChild(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DestroyAllChildren_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			// Only the game object is read; the call returns just the flag.
			Utils.DestroyAllChildren(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowEffect_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			bool a2;
			checkType(l,2,out a2);
			Utils.ShowEffect(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UpdateRendersAlpha_s(IntPtr l) {
		try {
			UnityEngine.SpriteRenderer[] a1;
			// Slot 1 is read as a whole SpriteRenderer array by checkType. This differs from
			// SetToggleColor, whose array is gathered from separate arguments by checkParams.
			checkType(l,1,out a1);
			float a2;
			checkType(l,2,out a2);
			Utils.UpdateRendersAlpha(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAnimationClip_s(IntPtr l) {
		try {
			UnityEngine.Animator a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			// The Animator and the string are passed to GetAnimationClip, and the result follows
			// the flag.
			var ret=Utils.GetAnimationClip(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MD5_s(IntPtr l) {
		try {
			// MD5 has no self, so the overload tests start at slot 1. A Lua string such as "abc"
			// takes the first branch and a byte[] value takes the second. The string form is
			// tested first.
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(string))){
				string a1;
				checkType(l,1,out a1);
				var ret=Utils.MD5(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(byte[]))){
				byte[] a1;
				checkType(l,1,out a1);
				var ret=Utils.MD5(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Any other argument shape, such as a number or two arguments, returns false and a
			// message instead of raising a Lua error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function MD5 to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CombinePath_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			// The two strings from slots 1 and 2 are passed in order, and the combined result is
			// pushed after the flag.
			var ret=Utils.CombinePath(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToFloatString_s(IntPtr l) {
		try {
			float a1;
			checkType(l,1,out a1);
			// A single float is formatted by Utils, and the string result follows the flag.
			var ret=Utils.ToFloatString(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FormatInputFinalString_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=Utils.FormatInputFinalString(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetStrFromUnicode_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// Each of these string helpers reads one string from slot 1 and pushes one result
			// after the flag.
			var ret=Utils.GetStrFromUnicode(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetIpAddressStandardNotation_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=Utils.GetIpAddressStandardNotation(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CompatibleIpAddress_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=Utils.CompatibleIpAddress(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HandleResponseAddressFormat_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			string a2;
			int a3;
			// a2 and a3 are out parameters filled by the call, so nothing is read from Lua for
			// them.
			Utils.HandleResponseAddressFormat(a1,out a2,out a3);
			pushValue(l,true);
			pushValue(l,a2);
			pushValue(l,a3);
			// Three values come back: the flag, the string, then the int, in the order of the out
			// parameters.
			return 3;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CallStaticFunc_s(IntPtr l) {
		try {
			System.Type a1;
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			object[] a3;
			// Slot 3 is read as one object array, so Lua passes the target's arguments as a single
			// value rather than as extra arguments.
			checkType(l,3,out a3);
			var ret=Utils.CallStaticFunc(a1,a2,a3);
			pushValue(l,true);
			// Whatever the reflective call returns is pushed as an object after the flag.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getQualityColor_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			// Quality is passed as an int, and the color result is pushed for Lua.
			var ret=Utils.getQualityColor(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQualityColorString_s(IntPtr l) {
		try {
			int a1;
			checkType(l,1,out a1);
			var ret=Utils.GetQualityColorString(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getItemCountColor_s(IntPtr l) {
		try {
			bool a1;
			checkType(l,1,out a1);
			// The bool from slot 1 selects the result inside Utils, and that result is pushed
			// after the flag.
			var ret=Utils.getItemCountColor(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetProgressGreenColor_s(IntPtr l) {
		try {
			// No arguments. This getter and the yellow and red ones below only push the flag and
			// the color.
			var ret=Utils.GetProgressGreenColor();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetProgressYellowColor_s(IntPtr l) {
		try {
			var ret=Utils.GetProgressYellowColor();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetProgressRedColor_s(IntPtr l) {
		try {
			var ret=Utils.GetProgressRedColor();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ParseColorStr_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			// The string is parsed inside Utils; any exception from a bad string reaches Lua
			// through error(l,e).
			var ret=Utils.ParseColorStr(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToHtmlColor_s(IntPtr l) {
		try {
			UnityEngine.Color a1;
			checkType(l,1,out a1);
			// The Color from slot 1 is converted by Utils, and the string result follows the flag.
			var ret=Utils.ToHtmlColor(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Color2NGUIPrefix_s(IntPtr l) {
		try {
			UnityEngine.Color a1;
			checkType(l,1,out a1);
			var ret=Utils.Color2NGUIPrefix(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DI18N_NGUIStringWithColors_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			UnityEngine.Color a2;
			checkType(l,2,out a2);
			Tupple<string, string, UnityEngine.Color>[] a3;
			// checkParams collects slot 3 and every later argument into the Tupple array, so after
			// the string and the color, Lua lists any number of tuple values.
			checkParams(l,3,out a3);
			var ret=Utils.DI18N_NGUIStringWithColors(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UnixTime(IntPtr l) {
		try {
			pushValue(l,true);
			// Utils.UnixTime is read on every access, not cached in this binding.
			pushValue(l,Utils.UnixTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_kGoldFrameColor(IntPtr l) {
		try {
			pushValue(l,true);
			// kGoldFrameColor is pushed on every read; no setter is bound for it.
			pushValue(l,Utils.kGoldFrameColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Utils");
		addMember(l,GetPlayerConfig_s);
		addMember(l,GetCompatibleLanguage_s);
		addMember(l,TranslatePlayerCreateAt_s);
		addMember(l,GetResNameAccordingToLocale_s);
		addMember(l,SetToggleColor_s);
		addMember(l,EllipsisTextMeshString_s);
		addMember(l,GetLayoutFromGUIView_s);
		addMember(l,MatchSortingOrder_s);
		addMember(l,ModifySkeletonColor_s);
		addMember(l,AttachSpine_s);
		addMember(l,Assert_s);
		addMember(l,AssertNotNull_s);
		addMember(l,SetActive_s);
		addMember(l,AddChild_s);
		addMember(l,AddChildAndReset_s);
		addMember(l,AddChildAndKeepLocal_s);
		addMember(l,AddPrefab_s);
		addMember(l,FindChild_s);
		addMember(l,DestroyAllChildren_s);
		addMember(l,ShowEffect_s);
		addMember(l,UpdateRendersAlpha_s);
		addMember(l,GetAnimationClip_s);
		addMember(l,MD5_s);
		addMember(l,CombinePath_s);
		addMember(l,ToFloatString_s);
		addMember(l,FormatInputFinalString_s);
		addMember(l,GetStrFromUnicode_s);
		addMember(l,GetIpAddressStandardNotation_s);
		addMember(l,CompatibleIpAddress_s);
		addMember(l,HandleResponseAddressFormat_s);
		addMember(l,CallStaticFunc_s);
		addMember(l,getQualityColor_s);
		addMember(l,GetQualityColorString_s);
		addMember(l,getItemCountColor_s);
		addMember(l,GetProgressGreenColor_s);
		addMember(l,GetProgressYellowColor_s);
		addMember(l,GetProgressRedColor_s);
		addMember(l,ParseColorStr_s);
		addMember(l,ToHtmlColor_s);
		addMember(l,Color2NGUIPrefix_s);
		addMember(l,DI18N_NGUIStringWithColors_s);
		// UnixTime and kGoldFrameColor are registered as static (false flag) and read-only (null
		// setter).
		addMember(l,"UnixTime",get_UnixTime,null,false);
		addMember(l,"kGoldFrameColor",get_kGoldFrameColor,null,false);
		// No parent type is passed here, unlike the other bindings, because Utils is bound only as
		// a static table.
		createTypeMetatable(l,null, typeof(Utils));
	}
}
