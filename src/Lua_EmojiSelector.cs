/*
 * Exposes the EmojiSelector component to Lua: its Init, Show and Hide methods, two click or
 * selection handlers, its UI references, and two delegate fields that Lua can fill with its own
 * functions. Callbacks follow the same pattern as the other bindings, reading self from slot 1 and
 * arguments from slot 2, and reporting failures through error(l,e). Delegate setters wrap a Lua
 * function with LuaDelegation.checkDelegate, so the C# side can invoke it later as an Action.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_EmojiSelector : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			EmojiSelector.ShowType a1;
			checkEnum(l,2,out a1);
			self.Init(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Show(IntPtr l) {
		// Show and Hide take no argument besides self, and Lua sees true once the call returns.
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			self.Show();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Hide(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			self.Hide();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnMaskClick(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			UnityEngine.GameObject a1;
			checkType(l,2,out a1);
			self.OnMaskClick(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnEmojiTypeSelected(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			bool a1;
			checkType(l,2,out a1);
			self.OnEmojiTypeSelected(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_emojiGrid(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.emojiGrid);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_emojiGrid(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			// emojiGrid expects a GridView component; a plain GameObject fails checkType.
			GridView v;
			checkType(l,2,out v);
			self.emojiGrid=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_emojiTemp(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.emojiTemp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_emojiTemp(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			UnityEngine.GameObject v;
			// emojiTemp, emojiMask and swapBtns all take a GameObject reference.
			checkType(l,2,out v);
			self.emojiTemp=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_emojiMask(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.emojiMask);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_emojiMask(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.emojiMask=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_swapBtns(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.swapBtns);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_swapBtns(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.swapBtns=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_tglEmojiSmall(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.tglEmojiSmall);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_tglEmojiSmall(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			// tglEmojiSmall expects a UIToggle component.
			UIToggle v;
			checkType(l,2,out v);
			self.tglEmojiSmall=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_emojiAtlas(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.emojiAtlas);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_emojiAtlas(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			// emojiAtlas takes a UIAtlas; the setter only swaps the reference.
			UIAtlas v;
			checkType(l,2,out v);
			self.emojiAtlas=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EmojiSelectorCloseCallback(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			pushValue(l,true);
			// Pushes whatever delegate the component holds now, which may be one wrapped from a
			// Lua function by the setter below.
			pushValue(l,self.EmojiSelectorCloseCallback);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_EmojiSelectorCloseCallback(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			System.Action v;
			// checkDelegate turns the Lua function in slot 2 into a System.Action; the assignment
			// replaces any handler already stored rather than adding to it.
			LuaDelegation.checkDelegate(l,2,out v);
			self.EmojiSelectorCloseCallback=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_emojiSelectedHandler(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.emojiSelectedHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_emojiSelectedHandler(IntPtr l) {
		try {
			EmojiSelector self=(EmojiSelector)checkSelf(l);
			System.Action<EmojiVO> v;
			// Same as the close callback, but the Action takes an EmojiVO, which the wrapped Lua
			// function receives as its argument.
			LuaDelegation.checkDelegate(l,2,out v);
			self.emojiSelectedHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// All members are per instance and no constructor is given, so Lua works only with
		// EmojiSelector components that already exist; MonoBehaviour is named as the parent type.
		getTypeTable(l,"EmojiSelector");
		addMember(l,Init);
		addMember(l,Show);
		addMember(l,Hide);
		addMember(l,OnMaskClick);
		addMember(l,OnEmojiTypeSelected);
		addMember(l,"emojiGrid",get_emojiGrid,set_emojiGrid,true);
		addMember(l,"emojiTemp",get_emojiTemp,set_emojiTemp,true);
		addMember(l,"emojiMask",get_emojiMask,set_emojiMask,true);
		addMember(l,"swapBtns",get_swapBtns,set_swapBtns,true);
		addMember(l,"tglEmojiSmall",get_tglEmojiSmall,set_tglEmojiSmall,true);
		addMember(l,"emojiAtlas",get_emojiAtlas,set_emojiAtlas,true);
		addMember(l,"EmojiSelectorCloseCallback",get_EmojiSelectorCloseCallback,set_EmojiSelectorCloseCallback,true);
		addMember(l,"emojiSelectedHandler",get_emojiSelectedHandler,set_emojiSelectedHandler,true);
		createTypeMetatable(l,null, typeof(EmojiSelector),typeof(UnityEngine.MonoBehaviour));
	}
}
