/*
 * Exposes the nested GainGeneralToasterInfo type to Lua scripts. reg builds its type table, hooks
 * up the string-taking constructor, and registers genrealName as an instance property backed by
 * the getter and setter below. Lua sees the type as deriving from Toaster.ToasterInfo, so base
 * members resolve through that metatable.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_GainGeneralToaster_GainGeneralToasterInfo : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			string a1;
			// The string is read from slot 2 because slot 1 holds the table the constructor call
			// went through.
			checkType(l,2,out a1);
			var o=new GainGeneralToaster.GainGeneralToasterInfo(a1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_genrealName(IntPtr l) {
		try {
			GainGeneralToaster.GainGeneralToasterInfo self=(GainGeneralToaster.GainGeneralToasterInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.genrealName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_genrealName(IntPtr l) {
		try {
			GainGeneralToaster.GainGeneralToasterInfo self=(GainGeneralToaster.GainGeneralToasterInfo)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.genrealName=v;
			pushValue(l,true);
			// Returns only the success flag, so a Lua assignment gets no value back.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"GainGeneralToaster.GainGeneralToasterInfo");
		addMember(l,"genrealName",get_genrealName,set_genrealName,true);
		createTypeMetatable(l,constructor, typeof(GainGeneralToaster.GainGeneralToasterInfo),typeof(Toaster.ToasterInfo));
	}
}
