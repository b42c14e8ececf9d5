/*
 * Exposes the FTEMask component to Lua so scripts can drive its triggers, mask, hollow, arrow,
 * drag animation, NPC and narration dialogue, comics pictures and chapter picture. The only static
 * wrapper is AddTrigger_s, which reads its five arguments from index 1. Instance wrappers take the
 * component at index 1 and their arguments from index 2, and return only the success flag unless
 * the C# method yields a value. The get_ and set_ pairs bind the component's fields and flags. reg
 * publishes everything with MonoBehaviour as the parent type and no constructor.
 */
using System;
using SLua;
using LuaInterface;
[UnityEngine.Scripting.Preserve]
public class Lua_FTEMask : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddTrigger_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			UnityEngine.GameObject a2;
			checkType(l,2,out a2);
			int a3;
			checkType(l,3,out a3);
			UnityEngine.Vector3 a4;
			checkType(l,4,out a4);
			UnityEngine.Vector3 a5;
			checkType(l,5,out a5);
			FTEMask.AddTrigger(a1,a2,a3,a4,a5);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTrigger(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// Looks up by the string at index 2 and returns two values: the success flag and
			// whatever GetTrigger returned.
			var ret=self.GetTrigger(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetMask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			bool a1;
			checkType(l,2,out a1);
			// SetMask, BlockAll and HideAll only act on the component; none returns anything
			// beyond the success flag.
			self.SetMask(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int BlockAll(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			self.BlockAll();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideAll(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			self.HideAll();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FocusTrigger(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			FTETrigger a1;
			checkType(l,2,out a1);
			bool a2;
			checkType(l,3,out a2);
			// For mask:FocusTrigger(t, b), index 1 is the mask, 2 the FTETrigger and 3 the bool,
			// passed on in that order.
			self.FocusTrigger(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetHollowPos(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UnityEngine.Vector3 a1;
			checkType(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			// The position arrives as a Vector3 at index 2 and a float at index 3; both are
			// forwarded unchanged.
			self.SetHollowPos(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideHollow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			// HideHollow, HideArrow and HideDragAnimation take only self, so Lua can call them as
			// mask:HideHollow() with no arguments.
			self.HideHollow();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetArrowScreenPosition(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UnityEngine.Vector2 a1;
			checkType(l,2,out a1);
			ShowFTEArrow.Direction a2;
			// The direction is a ShowFTEArrow.Direction read with checkEnum, while the position is
			// a Vector2, unlike the Vector3 that SetHollowPos takes.
			checkEnum(l,3,out a2);
			self.SetArrowScreenPosition(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideArrow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			self.HideArrow();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetDragAnimation(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			FTETrigger a1;
			checkType(l,2,out a1);
			FTETrigger a2;
			checkType(l,3,out a2);
			// Both arguments are FTETrigger values at indices 2 and 3, and their order is kept
			// when passed to SetDragAnimation.
			self.SetDragAnimation(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideDragAnimation(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			self.HideDragAnimation();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetResponsbleUIName(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			System.Collections.Generic.List<string> a1;
			// Reads a List<string> from index 2, so the Lua value must be something checkType can
			// convert to that list.
			checkType(l,2,out a1);
			self.SetResponsbleUIName(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearUIResponsbleCheck(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			// Takes only self; unlike SetResponsbleUIName, no list is passed.
			self.ClearUIResponsbleCheck();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NPCShow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			FTEMask.Position a1;
			checkEnum(l,2,out a1);
			FTEStepNPCShow.NPCType a2;
			checkEnum(l,3,out a2);
			string a3;
			checkType(l,4,out a3);
			string a4;
			checkType(l,5,out a4);
			// Index 2 is an FTEMask.Position and index 3 an FTEStepNPCShow.NPCType, both converted
			// by checkEnum, followed by two strings at indices 4 and 5.
			self.NPCShow(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NPCHide(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			FTEMask.Position a1;
			checkEnum(l,2,out a1);
			// Only the FTEMask.Position is read, so hiding does not need the NPC type or the
			// strings that NPCShow takes.
			self.NPCHide(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NPCSpeak(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			FTEMask.Position a1;
			checkEnum(l,2,out a1);
			string a2;
			checkType(l,3,out a2);
			string a3;
			checkType(l,4,out a3);
			int a4;
			checkType(l,5,out a4);
			// For mask:NPCSpeak(pos, s1, s2, n), index 1 holds the mask, 2 the position enum, 3
			// and 4 the two strings, and 5 the int; all five are read before NPCSpeak runs.
			self.NPCSpeak(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NPCMaskShow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			// NPCMaskShow and NPCMaskHide take only self and return just the flag.
			self.NPCMaskShow();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NPCMaskHide(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			self.NPCMaskHide();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NarrationSpeak(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// Narration takes a single string at index 2, while NPCSpeak also needs a position, a
			// second string and an int.
			self.NarrationSpeak(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideNarrationSpeak(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			self.HideNarrationSpeak();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowComicsMask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			float a1;
			checkType(l,2,out a1);
			// ShowComicsMask and HideComicsMask each read one float from index 2 and forward it
			// unchanged.
			self.ShowComicsMask(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideComicsMask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			float a1;
			checkType(l,2,out a1);
			self.HideComicsMask(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetComicsPictureShow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			int a1;
			checkType(l,2,out a1);
			bool a2;
			checkType(l,3,out a2);
			string a3;
			checkType(l,4,out a3);
			// Reads an int, a bool and a string from indices 2 to 4, in that order.
			self.SetComicsPictureShow(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetCharpterPictureShow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			bool a1;
			checkType(l,2,out a1);
			// One bool at index 2 is the whole argument list.
			self.SetCharpterPictureShow(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			// Every getter pushes true and then the field's current value and returns 2; every
			// setter reads the new value from index 2, assigns it and returns 1.
			pushValue(l,self.mask);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UnityEngine.GameObject v;
			// The value must convert to a GameObject here, whereas hollow, arrow, texDragHand and
			// comicsRoot take a Transform.
			checkType(l,2,out v);
			self.mask=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_hollow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.hollow);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_hollow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.hollow=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_arrow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.arrow);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_arrow(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.arrow=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_texDragHand(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.texDragHand);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_texDragHand(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.texDragHand=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_npc(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.npc);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_npc(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UIWidget v;
			// npc, npcMask, narration, comicsMask and charpterPicture are all UIWidget fields;
			// npcPicture takes a UITexture and npcName a UILabel.
			checkType(l,2,out v);
			self.npc=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_npcPicture(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.npcPicture);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_npcPicture(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UITexture v;
			checkType(l,2,out v);
			self.npcPicture=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_npcName(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.npcName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_npcName(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.npcName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_typing(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.typing);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_typing(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			TypewriterEffect v;
			// typing and narrationTyping both hold a TypewriterEffect.
			checkType(l,2,out v);
			self.typing=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_npcMask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.npcMask);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_npcMask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UIWidget v;
			checkType(l,2,out v);
			self.npcMask=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_narration(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.narration);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_narration(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UIWidget v;
			checkType(l,2,out v);
			self.narration=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_narrationTyping(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.narrationTyping);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_narrationTyping(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			TypewriterEffect v;
			checkType(l,2,out v);
			self.narrationTyping=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_comicsMask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.comicsMask);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_comicsMask(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UIWidget v;
			checkType(l,2,out v);
			self.comicsMask=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_comicsRoot(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.comicsRoot);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_comicsRoot(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.comicsRoot=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_charpterPicture(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.charpterPicture);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_charpterPicture(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			UIWidget v;
			checkType(l,2,out v);
			self.charpterPicture=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_interruptUIEvent(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.interruptUIEvent);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_interruptUIEvent(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			bool v;
			// interruptUIEvent is the only plain bool field bound here, read from index 2 like the
			// other setters.
			checkType(l,2,out v);
			self.interruptUIEvent=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsSpeaking(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			// IsSpeaking and IsNarrationSpeaking have getters only; reg passes null as their
			// setter, so Lua cannot assign them.
			pushValue(l,self.IsSpeaking);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsNarrationSpeaking(IntPtr l) {
		try {
			FTEMask self=(FTEMask)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsNarrationSpeaking);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// The functions, the static AddTrigger_s and the property pairs all go into the FTEMask
		// type table before the metatable is created; the trailing true on each property marks it
		// as an instance member.
		getTypeTable(l,"FTEMask");
		addMember(l,AddTrigger_s);
		addMember(l,GetTrigger);
		addMember(l,SetMask);
		addMember(l,BlockAll);
		addMember(l,HideAll);
		addMember(l,FocusTrigger);
		addMember(l,SetHollowPos);
		addMember(l,HideHollow);
		addMember(l,SetArrowScreenPosition);
		addMember(l,HideArrow);
		addMember(l,SetDragAnimation);
		addMember(l,HideDragAnimation);
		addMember(l,SetResponsbleUIName);
		addMember(l,ClearUIResponsbleCheck);
		addMember(l,NPCShow);
		addMember(l,NPCHide);
		addMember(l,NPCSpeak);
		addMember(l,NPCMaskShow);
		addMember(l,NPCMaskHide);
		addMember(l,NarrationSpeak);
		addMember(l,HideNarrationSpeak);
		addMember(l,ShowComicsMask);
		addMember(l,HideComicsMask);
		addMember(l,SetComicsPictureShow);
		addMember(l,SetCharpterPictureShow);
		addMember(l,"mask",get_mask,set_mask,true);
		addMember(l,"hollow",get_hollow,set_hollow,true);
		addMember(l,"arrow",get_arrow,set_arrow,true);
		addMember(l,"texDragHand",get_texDragHand,set_texDragHand,true);
		addMember(l,"npc",get_npc,set_npc,true);
		addMember(l,"npcPicture",get_npcPicture,set_npcPicture,true);
		addMember(l,"npcName",get_npcName,set_npcName,true);
		addMember(l,"typing",get_typing,set_typing,true);
		addMember(l,"npcMask",get_npcMask,set_npcMask,true);
		addMember(l,"narration",get_narration,set_narration,true);
		addMember(l,"narrationTyping",get_narrationTyping,set_narrationTyping,true);
		addMember(l,"comicsMask",get_comicsMask,set_comicsMask,true);
		addMember(l,"comicsRoot",get_comicsRoot,set_comicsRoot,true);
		addMember(l,"charpterPicture",get_charpterPicture,set_charpterPicture,true);
		addMember(l,"interruptUIEvent",get_interruptUIEvent,set_interruptUIEvent,true);
		addMember(l,"IsSpeaking",get_IsSpeaking,null,true);
		addMember(l,"IsNarrationSpeaking",get_IsNarrationSpeaking,null,true);
		// No constructor is given because FTEMask is a MonoBehaviour, which is created as a
		// component rather than with new; naming MonoBehaviour as the parent lets its members
		// resolve through this type.
		createTypeMetatable(l,null, typeof(FTEMask),typeof(UnityEngine.MonoBehaviour));
	}
}
