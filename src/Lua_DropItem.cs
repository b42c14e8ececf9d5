/*
 * Lets Lua scripts drive the DropItem component through SLua. Each static callback reads its
 * arguments off the Lua stack, forwards them to a DropItem instance or to DropItem's static
 * fields, and pushes a success flag followed by any result. Instance callbacks take the object
 * from slot 1 via checkSelf and values from slot 2, while static-field callbacks skip checkSelf
 * but still read their value from slot 2. The returned int is the count of values pushed. reg
 * binds every callback under its Lua name and builds the metatable, so no callback is reachable
 * until reg has run for a state.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_DropItem : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback lets native Lua code call this static method through a function pointer,
	/// which ahead-of-time compiled platforms require; every callback below carries it for the same
	/// reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetLocalScale(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UnityEngine.Vector3 a1;
			// checkType throws if slot 2 cannot be read as a Vector3, and then the call below
			// never happens.
			checkType(l,2,out a1);
			self.SetLocalScale(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// error(l,e) reports the exception to Lua and returns how many values it pushed, which
			// becomes this callback's result count; no exception crosses back into native code.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetData(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			// argc counts the whole stack, DropItem included, which is why the overload checks
			// below match from slot 2.
			int argc = LuaDLL.lua_gettop(l);
			// Overloads are tried in order and the first full match wins: a DropItemVO alone takes
			// this branch, while a DropItemVO followed by a bool fails here and takes the next
			// one.
			if(matchType(l,argc,2,typeof(DropItemVO))){
				DropItemVO a1;
				checkType(l,2,out a1);
				self.SetData(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(DropItemVO),typeof(bool))){
				DropItemVO a1;
				checkType(l,2,out a1);
				bool a2;
				// The bool comes from slot 3, right after the DropItemVO in slot 2.
				checkType(l,3,out a2);
				self.SetData(a1,a2);
				pushValue(l,true);
				return 1;
			}
			// No overload fitted the arguments, so the callback returns false and a message as two
			// values instead of throwing.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function SetData to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowGeneralDetail(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			// ShowGeneralDetail needs a GameObject at slot 2; anything else makes checkType throw
			// before the call.
			UnityEngine.GameObject a1;
			checkType(l,2,out a1);
			self.ShowGeneralDetail(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Width(IntPtr l) {
		try {
			// Static getters still push true first, so Lua always sees the flag before the value.
			pushValue(l,true);
			pushValue(l,DropItem.Width);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Width(IntPtr l) {
		try {
			float v;
			// Even for this static field the new value sits in slot 2, and slot 1 is not examined.
			// Because the field is shared, the change applies to every DropItem at once.
			checkType(l,2,out v);
			DropItem.Width=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Height(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,DropItem.Height);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Height(IntPtr l) {
		try {
			float v;
			checkType(l,2,out v);
			DropItem.Height=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_icon(IntPtr l) {
		try {
			// Reads the UISprite held by this item and pushes it after the success flag, so the
			// getter returns 2 values.
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.icon);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_icon(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UISprite v;
			// The assignment comes after checkType, as in every setter here, so a value of the
			// wrong type raises an error and leaves the old sprite in place.
			checkType(l,2,out v);
			self.icon=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_texIcon(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.texIcon);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_texIcon(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			LoadTexture v;
			// texIcon takes a LoadTexture component, not a UISprite like icon; the wrong kind
			// fails checkType.
			checkType(l,2,out v);
			self.texIcon=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_frame(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.frame);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_frame(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UISprite v;
			// frame is a separate UISprite field from icon; replacing one does not touch the
			// other.
			checkType(l,2,out v);
			self.frame=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_count(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			// count here is a UILabel reference, unlike DropItemVO's int count field, so Lua gets
			// the label object, not a number.
			pushValue(l,self.count);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_count(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UILabel v;
			// Lua must pass a UILabel component here; a plain number fails checkType.
			checkType(l,2,out v);
			self.count=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_lblCountBesides(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.lblCountBesides);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_lblCountBesides(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.lblCountBesides=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_lblName(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.lblName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_lblName(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.lblName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gridLabel(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gridLabel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gridLabel(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UIGrid v;
			// gridLabel expects a UIGrid component at slot 2.
			checkType(l,2,out v);
			self.gridLabel=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_lblCount_cost(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.lblCount_cost);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_lblCount_cost(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.lblCount_cost=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_commonIcon(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.commonIcon);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_commonIcon(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UnityEngine.GameObject v;
			// commonIcon and fragmentIcon are plain GameObject fields; any GameObject passes the
			// type check.
			checkType(l,2,out v);
			self.commonIcon=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fragmentIcon(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.fragmentIcon);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fragmentIcon(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.fragmentIcon=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sprFragment(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sprFragment);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sprFragment(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			PolygonSprite v;
			// sprFragment and sprBg take PolygonSprite, a different type from the UISprite fields,
			// so a UISprite passed here fails checkType.
			checkType(l,2,out v);
			self.sprFragment=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sprBg(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sprBg);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sprBg(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			PolygonSprite v;
			checkType(l,2,out v);
			self.sprBg=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sprQualityFrame(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sprQualityFrame);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sprQualityFrame(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UISprite v;
			checkType(l,2,out v);
			self.sprQualityFrame=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_luckyDraw(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			// luckyDraw and lblCount_luckyDraw are separate fields, a GameObject and a UILabel,
			// each read and replaced on its own.
			pushValue(l,self.luckyDraw);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_luckyDraw(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.luckyDraw=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_lblCount_luckyDraw(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.lblCount_luckyDraw);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_lblCount_luckyDraw(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.lblCount_luckyDraw=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_generalAtlas(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.generalAtlas);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_generalAtlas(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UIAtlas v;
			// generalAtlas and equipmentAtlas each take a UIAtlas; the setter only swaps the
			// reference on this item.
			checkType(l,2,out v);
			self.generalAtlas=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_equipmentAtlas(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.equipmentAtlas);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_equipmentAtlas(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UIAtlas v;
			checkType(l,2,out v);
			self.equipmentAtlas=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_common_effect_temp(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.common_effect_temp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_common_effect_temp(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UnityEngine.GameObject v;
			// Stores the GameObject reference only; nothing is created or copied by this setter.
			checkType(l,2,out v);
			self.common_effect_temp=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fragment_effect_temp(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.fragment_effect_temp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fragment_effect_temp(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.fragment_effect_temp=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_defaultCountCol(IntPtr l) {
		try {
			pushValue(l,true);
			// Color is a struct, so Lua receives a copy of the static value; editing that copy in
			// Lua leaves the field unchanged until the setter is called with a whole Color.
			pushValue(l,DropItem.defaultCountCol);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_defaultCountCol(IntPtr l) {
		try {
			UnityEngine.Color v;
			checkType(l,2,out v);
			// Replaces the shared default for every DropItem; countResGainCol and countResLoseCol
			// below work the same way.
			DropItem.defaultCountCol=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_countResGainCol(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,DropItem.countResGainCol);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_countResGainCol(IntPtr l) {
		try {
			UnityEngine.Color v;
			checkType(l,2,out v);
			DropItem.countResGainCol=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_countResLoseCol(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,DropItem.countResLoseCol);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_countResLoseCol(IntPtr l) {
		try {
			UnityEngine.Color v;
			checkType(l,2,out v);
			DropItem.countResLoseCol=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_polys(IntPtr l) {
		try {
			pushValue(l,true);
			// polys is a static List<Vector2> shared by all items; the setter below swaps the
			// whole list rather than editing entries.
			pushValue(l,DropItem.polys);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_polys(IntPtr l) {
		try {
			System.Collections.Generic.List<UnityEngine.Vector2> v;
			// The list read from slot 2 becomes the single static list for every DropItem.
			checkType(l,2,out v);
			DropItem.polys=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_showItemToaster(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.showItemToaster);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_showItemToaster(IntPtr l) {
		try {
			DropItem self=(DropItem)checkSelf(l);
			bool v;
			// showItemToaster is per instance, so unlike the static fields it needs checkSelf to
			// find the item.
			checkType(l,2,out v);
			self.showItemToaster=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable opens the table that the addMember calls below fill; createTypeMetatable at
		// the end completes the type, so it must stay last.
		getTypeTable(l,"DropItem");
		// Methods are added by delegate, while the properties below are added by name with a
		// getter and a setter.
		addMember(l,SetLocalScale);
		addMember(l,SetData);
		addMember(l,ShowGeneralDetail);
		// The last argument is the instance flag: it is false for Width, Height, the three colours
		// and polys, which are static, and true for per-item fields.
		addMember(l,"Width",get_Width,set_Width,false);
		addMember(l,"Height",get_Height,set_Height,false);
		addMember(l,"icon",get_icon,set_icon,true);
		addMember(l,"texIcon",get_texIcon,set_texIcon,true);
		addMember(l,"frame",get_frame,set_frame,true);
		addMember(l,"count",get_count,set_count,true);
		addMember(l,"lblCountBesides",get_lblCountBesides,set_lblCountBesides,true);
		addMember(l,"lblName",get_lblName,set_lblName,true);
		addMember(l,"gridLabel",get_gridLabel,set_gridLabel,true);
		addMember(l,"lblCount_cost",get_lblCount_cost,set_lblCount_cost,true);
		addMember(l,"commonIcon",get_commonIcon,set_commonIcon,true);
		addMember(l,"fragmentIcon",get_fragmentIcon,set_fragmentIcon,true);
		addMember(l,"sprFragment",get_sprFragment,set_sprFragment,true);
		addMember(l,"sprBg",get_sprBg,set_sprBg,true);
		addMember(l,"sprQualityFrame",get_sprQualityFrame,set_sprQualityFrame,true);
		addMember(l,"luckyDraw",get_luckyDraw,set_luckyDraw,true);
		addMember(l,"lblCount_luckyDraw",get_lblCount_luckyDraw,set_lblCount_luckyDraw,true);
		addMember(l,"generalAtlas",get_generalAtlas,set_generalAtlas,true);
		addMember(l,"equipmentAtlas",get_equipmentAtlas,set_equipmentAtlas,true);
		addMember(l,"common_effect_temp",get_common_effect_temp,set_common_effect_temp,true);
		addMember(l,"fragment_effect_temp",get_fragment_effect_temp,set_fragment_effect_temp,true);
		addMember(l,"defaultCountCol",get_defaultCountCol,set_defaultCountCol,false);
		addMember(l,"countResGainCol",get_countResGainCol,set_countResGainCol,false);
		addMember(l,"countResLoseCol",get_countResLoseCol,set_countResLoseCol,false);
		addMember(l,"polys",get_polys,set_polys,false);
		addMember(l,"showItemToaster",get_showItemToaster,set_showItemToaster,true);
		// A null constructor means Lua cannot create a DropItem with new and works only with
		// existing components; naming MonoBehaviour as the parent lets lookups fall through to
		// that type's binding.
		createTypeMetatable(l,null, typeof(DropItem),typeof(UnityEngine.MonoBehaviour));
	}
}
