/*
 * Binds the GeneralProps component to Lua so scripts can fill it with data and read or replace its
 * scene references and layout numbers. SetFullData and SetData forward to the component's own
 * methods, while each get_ and set_ pair reads or assigns one public field. reg registers the
 * methods, and through addMember with a name it pairs each getter with its setter as an instance
 * property. It then links the type to MonoBehaviour so inherited members are found too. Every
 * wrapper pulls self from slot 1 with checkSelf, so Lua calls need colon syntax or an explicit
 * self.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_GeneralProps : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetFullData(IntPtr l) {
		try {
			// checkSelf takes the object in slot 1. If it is not a GeneralProps, the cast throws
			// and the catch below reports it.
			GeneralProps self=(GeneralProps)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.SetFullData(a1);
			// Only the success flag goes back, so Lua gets no return value from SetFullData.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetData(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			// The four arguments fill slots 2 to 5 in order: two string-to-int dictionaries, a
			// bool and a string list. checkType converts each Lua table to the C# collection, and
			// a slot with the wrong type throws.
			System.Collections.Generic.Dictionary<string, int> a1;
			checkType(l,2,out a1);
			System.Collections.Generic.Dictionary<string, int> a2;
			checkType(l,3,out a2);
			bool a3;
			checkType(l,4,out a3);
			System.Collections.Generic.List<string> a4;
			checkType(l,5,out a4);
			// Any failed conversion above stops the call before SetData is reached.
			self.SetData(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_itemTemplate(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			// Getters push the success flag and then the field, returning 2 so Lua receives just
			// the value.
			pushValue(l,self.itemTemplate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_itemTemplate(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			GeneralPropItem v;
			// checkType must convert the Lua value to a GeneralPropItem before it is assigned to
			// the field.
			checkType(l,2,out v);
			self.itemTemplate=v;
			pushValue(l,true);
			// Setters return 1, the flag alone, since a Lua assignment expects no result.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_itemTemplate_dependency(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.itemTemplate_dependency);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_itemTemplate_dependency(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			GeneralPropItem v;
			// itemTemplate_dependency takes the same GeneralPropItem type as itemTemplate and is
			// set the same way.
			checkType(l,2,out v);
			self.itemTemplate_dependency=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_content(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			// Pushes the GameObject reference currently held in content; a later set_content
			// changes what this returns.
			pushValue(l,self.content);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_content(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			UnityEngine.GameObject v;
			// Accepts a GameObject. The UI fields that follow take UILabel, UIPanel, UISprite and
			// Transform values, each checked by checkType against the field's type.
			checkType(l,2,out v);
			self.content=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_currentLevelTitle(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.currentLevelTitle);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_currentLevelTitle(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.currentLevelTitle=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_nextLevelTitle(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.nextLevelTitle);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_nextLevelTitle(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.nextLevelTitle=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_propNameTitle(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.propNameTitle);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_propNameTitle(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.propNameTitle=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_propTipPnl(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.propTipPnl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_propTipPnl(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			UIPanel v;
			checkType(l,2,out v);
			// A Lua value of another component type fails the conversion before the assignment, so
			// the field keeps its old value.
			self.propTipPnl=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_propTipLb(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.propTipLb);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_propTipLb(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.propTipLb=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_propTipBg(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.propTipBg);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_propTipBg(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			UISprite v;
			checkType(l,2,out v);
			self.propTipBg=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_tipTran(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.tipTran);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_tipTran(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.tipTran=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_yBeginOffset(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.yBeginOffset);
			// Returns the int field to Lua as a number.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_yBeginOffset(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			int v;
			// yBeginOffset, yInterval and itemHeight are int fields, and checkType reads the Lua
			// number as an int before it is stored.
			checkType(l,2,out v);
			self.yBeginOffset=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_yInterval(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.yInterval);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_yInterval(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.yInterval=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_itemHeight(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.itemHeight);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_itemHeight(IntPtr l) {
		try {
			GeneralProps self=(GeneralProps)checkSelf(l);
			int v;
			checkType(l,2,out v);
			// No range check is made here; the value goes straight into the field.
			self.itemHeight=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Opens the GeneralProps type table that the following addMember calls fill.
		getTypeTable(l,"GeneralProps");
		addMember(l,SetFullData);
		addMember(l,SetData);
		// The trailing true marks each property as an instance member, read and written through an
		// object rather than the type table.
		addMember(l,"itemTemplate",get_itemTemplate,set_itemTemplate,true);
		addMember(l,"itemTemplate_dependency",get_itemTemplate_dependency,set_itemTemplate_dependency,true);
		addMember(l,"content",get_content,set_content,true);
		addMember(l,"currentLevelTitle",get_currentLevelTitle,set_currentLevelTitle,true);
		addMember(l,"nextLevelTitle",get_nextLevelTitle,set_nextLevelTitle,true);
		addMember(l,"propNameTitle",get_propNameTitle,set_propNameTitle,true);
		addMember(l,"propTipPnl",get_propTipPnl,set_propTipPnl,true);
		addMember(l,"propTipLb",get_propTipLb,set_propTipLb,true);
		addMember(l,"propTipBg",get_propTipBg,set_propTipBg,true);
		addMember(l,"tipTran",get_tipTran,set_tipTran,true);
		addMember(l,"yBeginOffset",get_yBeginOffset,set_yBeginOffset,true);
		addMember(l,"yInterval",get_yInterval,set_yInterval,true);
		addMember(l,"itemHeight",get_itemHeight,set_itemHeight,true);
		// Passing null leaves no Lua constructor, so Lua cannot create a GeneralProps and must
		// work with one it is given. Naming MonoBehaviour as the base lets lookups fall through to
		// inherited members.
		createTypeMetatable(l,null, typeof(GeneralProps),typeof(UnityEngine.MonoBehaviour));
	}
}
