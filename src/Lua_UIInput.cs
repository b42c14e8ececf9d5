/*
 * Binds UIInput to Lua. Submit and the static InterceptionByLength are callable, the static
 * current and selection are read-write without an instance, and instance properties cover the
 * label, limits, colours, text, cursor, selection state and four EventDelegate lists. Every
 * wrapper follows one shape: check the input at stack index 1 when it needs one, read a new value
 * from index 2, act, then push true and any result. curLength is registered without a setter, so
 * Lua can only read it, and the metatable's parent is MonoBehaviour.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIInput : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Submit(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			// Submit takes no arguments from Lua and returns only the status flag.
			self.Submit();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InterceptionByLength_s(IntPtr l) {
		try {
			string a1;
			// Static, so both arguments start at index 1: the string at 1 and the int length at 2.
			checkType(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			// The result is whatever InterceptionByLength returns for that string and length,
			// pushed after the flag.
			var ret=UIInput.InterceptionByLength(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_current(IntPtr l) {
		try {
			// current is static, so nothing is checked at index 1 and the value comes straight
			// from UIInput.current.
			pushValue(l,true);
			pushValue(l,UIInput.current);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_current(IntPtr l) {
		try {
			UIInput v;
			// The assigned value is read from index 2 even for this static property, keeping the
			// same stack layout as the instance setters.
			checkType(l,2,out v);
			UIInput.current=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_selection(IntPtr l) {
		try {
			pushValue(l,true);
			// selection is a second static UIInput reference, separate from current, handled the
			// same way.
			pushValue(l,UIInput.selection);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_selection(IntPtr l) {
		try {
			UIInput v;
			checkType(l,2,out v);
			UIInput.selection=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_label(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.label);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_label(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			// The UILabel from index 2 replaces label directly.
			self.label=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_characterLimit(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.characterLimit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_characterLimit(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			int v;
			// characterLimit is passed through as any int; the wrapper applies no range, so zero
			// or negative values reach UIInput unchanged.
			checkType(l,2,out v);
			self.characterLimit=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_activeTextColor(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.activeTextColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_activeTextColor(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			// Both colour setters read a UnityEngine.Color from index 2 and assign it with no
			// conversion in between.
			self.activeTextColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_caretColor(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.caretColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_caretColor(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.caretColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onSubmit(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onSubmit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onSubmit(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			System.Collections.Generic.List<EventDelegate> v;
			// onSubmit, onChange, onSelected and onDeSelected are each replaced wholesale by the
			// list from Lua, so afterwards the field holds only what the new list contains.
			checkType(l,2,out v);
			self.onSubmit=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onChange(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onChange);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onChange(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			System.Collections.Generic.List<EventDelegate> v;
			checkType(l,2,out v);
			self.onChange=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onSelected(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onSelected);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onSelected(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			System.Collections.Generic.List<EventDelegate> v;
			checkType(l,2,out v);
			self.onSelected=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onDeSelected(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDeSelected);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onDeSelected(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			System.Collections.Generic.List<EventDelegate> v;
			checkType(l,2,out v);
			self.onDeSelected=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_value(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.value);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_value(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			string v;
			checkType(l,2,out v);
			// The Lua string goes straight through; this wrapper does not apply characterLimit, so
			// any limit is up to UIInput.
			self.value=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// If anything throws before the assignment, value is left unchanged and the catch
			// reports through error.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_defaultText(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.defaultText);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_defaultText(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.defaultText=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_cursorPosition(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.cursorPosition);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_cursorPosition(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			int v;
			checkType(l,2,out v);
			// cursorPosition is written straight through as an int; the wrapper does not check it
			// against curLength.
			self.cursorPosition=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_curLength(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			// curLength has a getter only; reg passes null for its setter.
			pushValue(l,self.curLength);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isSelected(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isSelected);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isSelected(IntPtr l) {
		try {
			UIInput self=(UIInput)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			// isSelected is writable, so Lua can change the selection state as well as query it.
			self.isSelected=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIInput");
		addMember(l,Submit);
		addMember(l,InterceptionByLength_s);
		// false marks current and selection as static, matching their accessors, which skip
		// checkSelf.
		addMember(l,"current",get_current,set_current,false);
		addMember(l,"selection",get_selection,set_selection,false);
		addMember(l,"label",get_label,set_label,true);
		addMember(l,"characterLimit",get_characterLimit,set_characterLimit,true);
		addMember(l,"activeTextColor",get_activeTextColor,set_activeTextColor,true);
		addMember(l,"caretColor",get_caretColor,set_caretColor,true);
		addMember(l,"onSubmit",get_onSubmit,set_onSubmit,true);
		addMember(l,"onChange",get_onChange,set_onChange,true);
		addMember(l,"onSelected",get_onSelected,set_onSelected,true);
		addMember(l,"onDeSelected",get_onDeSelected,set_onDeSelected,true);
		addMember(l,"value",get_value,set_value,true);
		addMember(l,"defaultText",get_defaultText,set_defaultText,true);
		addMember(l,"cursorPosition",get_cursorPosition,set_cursorPosition,true);
		addMember(l,"curLength",get_curLength,null,true);
		addMember(l,"isSelected",get_isSelected,set_isSelected,true);
		// Unlike UIButton or UIGrid, UIInput names MonoBehaviour directly as its parent here.
		createTypeMetatable(l,null, typeof(UIInput),typeof(UnityEngine.MonoBehaviour));
	}
}
