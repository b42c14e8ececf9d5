/*
 * Binds UIBasicSprite's flip and fillAmount to Lua as instance properties. Each getter pushes a
 * status flag then the value, and each setter reads the new value from stack index 2. The
 * metatable chains to UIWidget, so inherited members stay reachable.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_UIBasicSprite : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_flip(IntPtr l) {
		try {
			UIBasicSprite self=(UIBasicSprite)checkSelf(l);
			pushValue(l,true);
			// The enum crosses over as its integer value and set_flip reads it back with
			// checkEnum, so scripts exchange numbers, not names.
			pushEnum(l,(int)self.flip);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_flip(IntPtr l) {
		try {
			UIBasicSprite self=(UIBasicSprite)checkSelf(l);
			UIBasicSprite.Flip v;
			checkEnum(l,2,out v);
			self.flip=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fillAmount(IntPtr l) {
		try {
			UIBasicSprite self=(UIBasicSprite)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.fillAmount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fillAmount(IntPtr l) {
		try {
			UIBasicSprite self=(UIBasicSprite)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.fillAmount=v;
			// If anything above throws, fillAmount is left as it was and the catch reports through
			// error.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UIBasicSprite");
		addMember(l,"flip",get_flip,set_flip,true);
		addMember(l,"fillAmount",get_fillAmount,set_fillAmount,true);
		// UIWidget is given as the parent, so lookups not found here fall through to its bindings.
		createTypeMetatable(l,null, typeof(UIBasicSprite),typeof(UIWidget));
	}
}
