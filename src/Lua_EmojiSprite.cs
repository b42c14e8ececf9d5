/*
 * Exposes the emojiFilter delegate of an EmojiSprite component to Lua as a read-write instance
 * property; reg publishes it, and the Lua runtime calls the getter and setter with the component
 * at stack index 1.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_EmojiSprite : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_emojiFilter(IntPtr l) {
		try {
			EmojiSprite self=(EmojiSprite)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.emojiFilter);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_emojiFilter(IntPtr l) {
		try {
			EmojiSprite self=(EmojiSprite)checkSelf(l);
			EmojiSprite.EmojiFilter v;
			// Converts the Lua value at index 2 into an EmojiSprite.EmojiFilter delegate before
			// assigning it, and returns only the success flag.
			LuaDelegation.checkDelegate(l,2,out v);
			self.emojiFilter=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"EmojiSprite");
		addMember(l,"emojiFilter",get_emojiFilter,set_emojiFilter,true);
		// The constructor is null because EmojiSprite is a MonoBehaviour, so Lua only wraps
		// components obtained elsewhere.
		createTypeMetatable(l,null, typeof(EmojiSprite),typeof(UnityEngine.MonoBehaviour));
	}
}
