/*
 * Exposes selected UILabel methods and properties to Lua through SLua. Each static wrapper
 * receives the Lua state, takes the label and any arguments off the Lua stack, calls into UILabel,
 * and pushes the results back. Every wrapper pushes true before its results and returns the number
 * of values it pushed. A thrown exception is turned into a Lua error by error(l,e). reg must run
 * for a Lua state to build the UILabel type table, attach each wrapper under its Lua name, and
 * link the table to the UIWidget binding.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Preserve keeps Unity's managed code stripping from removing this class, whose wrappers are
/// referenced only as delegates passed to addMember in reg.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_UILabel : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback marks the wrapper as callable from the native Lua side, which
	/// ahead-of-time compiled platforms require for a LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ProcessText(IntPtr l) {
		try {
			// checkSelf reads slot 1, the label the Lua method was called on, so arguments for
			// instance wrappers start at slot 2.
			UILabel self=(UILabel)checkSelf(l);
			self.ProcessText();
			// The leading true is a success flag, so returning 1 means the flag is the only value
			// pushed; a void method still reports success this way.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// An exception from the cast, from reading an argument or from the call itself ends up
			// here, and error supplies the return count handed back to Lua.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Wrap(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			string a2;
			// Wrap has an out parameter, which Lua cannot pass by reference, so a2 is filled only
			// by the call and goes back to Lua as an extra result.
			var ret=self.Wrap(a1,out a2);
			pushValue(l,true);
			pushValue(l,ret);
			pushValue(l,a2);
			// There are three pushes in this order: the flag, the return value of Wrap, then the
			// out string a2.
			return 3;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetUrlAtPosition(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			UnityEngine.Vector3 a1;
			// The position is read as a Vector3 from slot 2, after the label in slot 1.
			checkType(l,2,out a1);
			var ret=self.GetUrlAtPosition(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FormateNumberText_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			UILabel.NumShowType a2;
			checkEnum(l,2,out a2);
			var ret=UILabel.FormateNumberText(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_applyGradient(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.applyGradient);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_applyGradient(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			// Setters take the new value from slot 2 and push only the flag, which is why they
			// return 1 while getters return 2.
			self.applyGradient=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gradientTop(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gradientTop);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gradientTop(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.gradientTop=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gradientBottom(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gradientBottom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gradientBottom(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.gradientBottom=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_numberShowType(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			// Enums go to Lua as their integer value, and set_numberShowType reads them back with
			// checkEnum, so a value read here can be assigned back unchanged.
			pushEnum(l,(int)self.numberShowType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_numberShowType(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			UILabel.NumShowType v;
			checkEnum(l,2,out v);
			self.numberShowType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_text(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.text);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_text(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.text=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fontSize(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.fontSize);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fontSize(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.fontSize=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_alignment(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.alignment);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_alignment(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			NGUIText.Alignment v;
			checkEnum(l,2,out v);
			self.alignment=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_maxLineCount(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.maxLineCount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_maxLineCount(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.maxLineCount=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_printedSize(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.printedSize);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_emojiSprite(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.emojiSprite);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Plain method delegates become callable members of the table opened by getTypeTable, while
	/// named entries pair a getter with a setter.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"UILabel");
		addMember(l,ProcessText);
		addMember(l,Wrap);
		addMember(l,GetUrlAtPosition);
		addMember(l,FormateNumberText_s);
		addMember(l,"applyGradient",get_applyGradient,set_applyGradient,true);
		addMember(l,"gradientTop",get_gradientTop,set_gradientTop,true);
		addMember(l,"gradientBottom",get_gradientBottom,set_gradientBottom,true);
		addMember(l,"numberShowType",get_numberShowType,set_numberShowType,true);
		addMember(l,"text",get_text,set_text,true);
		addMember(l,"fontSize",get_fontSize,set_fontSize,true);
		addMember(l,"alignment",get_alignment,set_alignment,true);
		addMember(l,"maxLineCount",get_maxLineCount,set_maxLineCount,true);
		// A null setter leaves printedSize and emojiSprite readable but not assignable from Lua.
		addMember(l,"printedSize",get_printedSize,null,true);
		addMember(l,"emojiSprite",get_emojiSprite,null,true);
		// Passing UIWidget as the base type chains this table to the UIWidget binding, which
		// supplies the members not listed here.
		createTypeMetatable(l,null, typeof(UILabel),typeof(UIWidget));
	}
}
