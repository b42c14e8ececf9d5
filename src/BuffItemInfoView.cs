/*
 * Lists buff and protection items that can be bought or used, split into four categories with a
 * column of filter buttons. Init sets up pooled list rows and the filters once; later calls only
 * rebuild the visible list. getItemList merges shop entries and owned items of item types 23 and 5
 * into a cache keyed by item name, then filters it by category and sorts it. Row buttons call
 * BuyUseAction or UseAction. These run either the buff-stacking check or the protection checks in
 * BuyOrUseDefenseItem, then send a protobuf-serialized request through PlayerItemProxy.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using proto_structs;
using ProtoBuf;
using GDSKit;
using System.Linq;

public class BuffItemInfoView : MonoBehaviour
{
	public GameObject buff_item_template;
	public ListView item_list_view;
	public GameObject filter_anchor;
	public GameObject filter_item_template;

	/// <summary>
	/// Filtered, sorted subset the list view reads by index for both row count and row data, so it
	/// must be rebuilt before each ReloadData.
	/// </summary>
	public List<ItemVO> show_item_list = new List<ItemVO> ();
	private List<string> filter_content_list = new List<string> ();
	private List<BuffFilterItem> filter_item_list = new List<BuffFilterItem> ();
	/// <summary>
	/// Each row handed out by getItemHandler subscribes its UpdateRemainTimeAction here, and the
	/// mediator invokes it on every heartbeat.
	/// </summary>
	public delegate void HeartBeatDelegate ();
	public HeartBeatDelegate heart_beat_handler;

	/// <summary>
	/// Cache of items from every category, rebuilt only when empty or when getItemList is called
	/// with need_refresh.
	/// </summary>
	private List<ItemVO> all_item_list = new List<ItemVO> ();
	/// <summary>
	/// Deactivated rows returned by the list view, reused before any new template clone is made.
	/// </summary>
	private Queue<GameObject> pool = new Queue<GameObject> ();
	private System.Action<int> filter_changed_handler;

	private bool is_inited = false;

	/// <summary>
	/// Zero-based, while categories are one-based: index 2 ("war") is passed to getItemList as
	/// classify 3.
	/// </summary>
	public int current_filter_index = 0;

	private System.Action<ItemVO> btn_buy_use_handler;
	private System.Action<ItemVO> btn_use_handler;

	public void Init ()
	{
		// Repeat calls skip wiring and just reload the list for the current filter, resetting the
		// scroll position.
		if (is_inited) {
			getItemList (current_filter_index + 1, false);
			return;
		}
		btn_buy_use_handler = BuyUseAction;
		btn_use_handler = UseAction;

		// Templates are hidden so only their clones appear.
		buff_item_template.SetActive (false);
		filter_item_template.SetActive (false);
		filter_changed_handler = OnFilterChanged;
		InitItemListView ();
		InitFilter ();
		getItemList (current_filter_index + 1, false);
		is_inited = true;
	}

	// classify 为 1 - 4, 代表着加载 buff, 采集buff, 战争buff, 其他buff
	public void getItemList (int classify, bool need_refresh = false)
	{
		// Shop entries are added first, so an item that is both sold and owned keeps its shop
		// entry and its owned count from GetItemCount.
		if (all_item_list.Count == 0 || need_refresh) {
			all_item_list.Clear ();
			Dictionary<String, ItemVO> itemDic = new Dictionary<String, ItemVO> ();

			// The callback always returns false; its results go into itemDic, not Find's return
			// value.
			shop.Find ((shop_obj) => {
				item itemObject = item.GetInstance (shop_obj.item_name);
				if (itemObject.item_type == 23 || itemObject.item_type == 5) {
					ItemVO vo = new ItemVO ();
					vo.item = itemObject;
					vo.shop = shop_obj;
					vo.ownCnt = App.ProxyMgr.PlayerItemProxy.GetItemCount (shop_obj.item_name);
					// Dictionary.Add throws if two shop entries share an item name.
					itemDic.Add (shop_obj.item_name, vo);
				}
				return false;
			});
			// Owned items that are not sold get an ItemVO with no shop set and ownCnt from the
			// inventory count.
			var dict = App.ProxyMgr.PlayerItemProxy.itemsDict;
			foreach (var kv in dict) {
				item itemObject = item.GetInstance (kv.Key);
				if (itemObject.item_type == 23 || itemObject.item_type == 5) {
					if (itemDic.ContainsKey (itemObject.item_name)) {
						continue;
					}
					ItemVO vo = new ItemVO ();
					vo.item = itemObject;
					vo.ownCnt = kv.Value;
					itemDic.Add (kv.Key, vo);
				}
			}
			all_item_list = new List<ItemVO> (itemDic.Values);
		}
		show_item_list.Clear ();
		for (int i = 0; i < all_item_list.Count; i++) {
			// parameter_2 holds the item's category, compared directly with classify.
			if (all_item_list [i].item.parameter_2 == classify) {
				show_item_list.Add (all_item_list [i]);
			}
		}

		// sort by "item order"
		show_item_list.Sort ((x, y) => {
			// Sorts ascending by item_order, e.g. orders 5 and 2 give 3, so the order-2 item comes
			// first.
			return x.item.item_order - y.item.item_order;
		});
		item_list_view.ReloadData ();
		// A refresh after item counts change keeps the scroll position; a filter change scrolls
		// back to the top.
		if (!need_refresh) {
			item_list_view.ResetPosition ();
		}
	}

	void InitItemListView ()
	{
		item_list_view.getItemHandler = (index) => {
			GameObject item;
			if (pool.Count > 0) {
				item = pool.Dequeue ();
			} else {
				item = Instantiate (buff_item_template) as GameObject;
			}
			BuffItem scr = item.GetComponent<BuffItem> ();
			scr.buy_use_handler = btn_buy_use_handler;
			scr.use_handler = btn_use_handler;
			// Removing before adding keeps a reused pooled row subscribed only once.
			heart_beat_handler -= scr.UpdateRemainTimeAction;
			heart_beat_handler += scr.UpdateRemainTimeAction;
			item.SetActive (true);
			return item;
		};
		item_list_view.returnItemHandler = (item, index) => {
			item.SetActive (false);
			pool.Enqueue (item);
		};
		item_list_view.getItemCountHandler = () => {
			return show_item_list.Count;
		};
		item_list_view.getItemHeightHandler = (index) => {
			// Every row has the same fixed height.
			return 235f;
		};
		item_list_view.updateItemDataHandler = (item, intdex) => {
			BuffItem scr = item.GetComponent<BuffItem> ();
			scr.SetData (show_item_list [intdex]);
		};
	}

	void InitFilter ()
	{
		filter_content_list.Clear ();
		filter_content_list.Add ("product");
		filter_content_list.Add ("gather");
		filter_content_list.Add ("war");
		filter_content_list.Add ("other");

		// Filter buttons are stacked downward 140 units apart: the fourth (i = 3) sits at y =
		// -420.
		for (int i = 0; i < filter_content_list.Count; i++) {
			GameObject filter_item = Instantiate (filter_item_template) as GameObject;
			Utils.AddChildAndReset (filter_anchor, filter_item, true, true);
			filter_item.transform.localPosition = new Vector3 (0, -i * 140, 0);
			BuffFilterItem scr = filter_item.GetComponent<BuffFilterItem> ();
			// The button receives its index, which it passes to OnFilterChanged when clicked.
			scr.SetData (filter_content_list [i], i, filter_changed_handler);
			filter_item_list.Add (scr);

			filter_item.SetActive (true);
		}

		// Starts on the first category and highlights its button.
		current_filter_index = 0;
		getItemList (current_filter_index + 1, false);
		filter_item_list [current_filter_index].SetStatus (true);
	}

	private void BuyUseAction (ItemVO obj)
	{
		// Item type 5 takes the protection path and is bought as well as used.
		if (obj.item.item_type == 5) {			
			BuyOrUseDefenseItem (obj.item.item_name, true);
			return;
		}
		bool flag = CheckItemUsableAction (obj);
		if (!flag) {
			return;
		}

		// The request carries empty arguments and buys and uses one unit; the toaster is shown
		// from the success callback.
		var itemArgs = new EmptyItemArgs ();
		using (var stream = new MemoryStream ()) {
			Serializer.Serialize<EmptyItemArgs> (stream, itemArgs);
			App.ProxyMgr.PlayerItemProxy.BuyAndUseItem (obj.item.item_name, 1, stream.ToArray (),
				() => {
					var dicty = new Dictionary<string, object> ();
					dicty.Add ("item_name", obj.name);
					App.GUIMgr.ShowTextToaster (DI18n.T ("toaster.item_speedup.used", dicty));
				});
		}
	}

	private void UseAction (ItemVO obj)
	{
		// Same as BuyUseAction except it consumes an owned unit instead of buying.
		if (obj.item.item_type == 5) {
			BuyOrUseDefenseItem (obj.item.item_name);
			return;
		}
		bool flag = CheckItemUsableAction (obj);
		if (!flag) {
			return;
		}

		var itemArgs = new EmptyItemArgs ();
		using (var stream = new MemoryStream ()) {
			Serializer.Serialize<EmptyItemArgs> (stream, itemArgs);
			App.ProxyMgr.PlayerItemProxy.UseItem (obj.item.item_name, 1, stream.ToArray (),
				() => {
					var dicty = new Dictionary<string, object> ();
					dicty.Add ("item_name", obj.name);
					App.GUIMgr.ShowTextToaster (DI18n.T ("toaster.item_speedup.used", dicty));
				});
		}
	}

	private void OnFilterChanged (int index)
	{
		// Re-clicking the active filter does nothing; otherwise the old button is unhighlighted
		// and the list reloads with scroll reset.
		if (current_filter_index == index) {
			return;
		}

		filter_item_list [current_filter_index].SetStatus (false);

		current_filter_index = index;

		filter_item_list [index].SetStatus (true);
		getItemList (index + 1, false);
	}

	/// <summary>
	/// Compares the item's buff with each active item buff of the same buff_type and the same typ
	/// as the item's first other_parameter. Lower value is rejected and higher value is accepted.
	/// Equal value is rejected when count is no more than the remaining time. For type 1 that time
	/// is duration + startat - now, e.g. 3600 + 1000 - 2000 = 2600, so a count of 1800 is rejected.
	/// For other types count is compared with the raw duration.
	/// </summary>
	bool CheckItemUsableAction (ItemVO obj)
	{
		int type = obj.item.other_parameter [0].type;
		int count = obj.item.other_parameter [0].count;

		var itemBuffVo = buff_table.GetInstance (obj.item.parameter_1);
		var dict = App.ProxyMgr.BuffDataProxy.item_buff_dic;

		//使用buff时先检查身上是否已有同类buff
		foreach (var key in dict.Keys) {
			var playBuffVo = buff_table.GetInstance ((int)key);
			//同类buff
			if (playBuffVo.buff_type.Equals (itemBuffVo.buff_type) && dict [key].typ == type) {
				//防止替换掉时间还很长, 但是数值只有一丁点的buff
				if (itemBuffVo.buff_value < playBuffVo.buff_value) {
					App.GUIMgr.ShowTextToaster (DI18n.T ("popup.buff_item.unusable"));
					return false;
				} else if (itemBuffVo.buff_value == playBuffVo.buff_value) {
					//数值相同时, 如果身上buff持续时间比要使用的buff长, 也不能用
					if (type == 1 ?
                        (count <= (dict [key].duration + dict [key].startat - (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime)) :
                        (count <= dict [key].duration)) {
						App.GUIMgr.ShowTextToaster (DI18n.T ("popup.buff_item.unusable"));
						return false;
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Runs the checks in order (current protection, own marches, city tile, hostile attackers),
	/// shows a message and stops at the first one that fails. If all pass, it sends the request
	/// directly or after a confirmation dialog.
	/// </summary>
	private void BuyOrUseDefenseItem (String itemName, bool need_buy = false)
	{
		// 主界面保护罩购买入口可能会调用到这里直接购买保护罩
		// 检测当前类型保护罩的实际cd时间，在这个时间内拒绝购买再使用，提示
		item vo = item.GetInstance (itemName);
		var itemConfigName = ItemVO.getName (vo);

		var now = Convert.ToInt64 (App.ProxyMgr.ApplicationProxy.CurrentServerTime);
		// Remaining protection, compared with parameter_1 / 1000 (integer division). Remaining
		// 5000 with parameter_1 3600000 gives 5000 >= 3600 and is rejected; remaining 1000 passes
		// and later sets is_replace.
		var reduceTime = App.ProxyMgr.CityProxy.city.defenseUntil - now;
		if (reduceTime > 0 && reduceTime >= (vo.parameter_1 / 1000)) {
			var dicty = new Dictionary<string, object> ();
			dicty.Add ("item_name", itemConfigName);
			App.GUIMgr.OpenConfirmation (DI18n.T ("popup.protection_rejection", dicty));
			return;
		}

		// 检测是否有正在行军的集结，有则拒绝购买并提示
		foreach (KeyValuePair<string, MarchVO> pair in App.ProxyMgr.MarchProxy.Marches) {
			MarchVO val = pair.Value;
			if (val.IsMassing ()) {
				var dicty = new Dictionary<string, object> ();
				dicty.Add ("item_name", itemConfigName);
				App.GUIMgr.OpenConfirmation (DI18n.T ("mass.participant.prompt.shield", dicty));
				return;
			}
			// or 如果玩家正在攻击别人，则也拒绝
			var notReturn = (val.MarchInfo.marchType == MarchType.ATTACK_MARCH &&
			               val.MarchInfo.subMarchType == MarchSubType.PVP_MARCH) ||
			                val.MarchInfo.subMarchType == MarchSubType.RES_ATTACK_MARCH;
			var notArrive = val.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING ||
				val.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_BATTLE ||
				val.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAITING
				|| val.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP
				|| val.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS
				|| val.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_JOIN_MASS;
			if (notReturn && notArrive) {
				var dicty = new Dictionary<string, object> ();
				dicty.Add ("item_name", itemConfigName);
				App.GUIMgr.OpenConfirmation (DI18n.T ("popup.cannot_use_protection", dicty));
				return;
			}
		}

		// The tile under the city must be neither a slow-down area nor one where protection is not
		// allowed.
		var tile = App.ProxyMgr.MapProxy.GetTile ((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);
		if (tile.IsSlowDown ()) {
			App.GUIMgr.OpenConfirmation (DI18n.T ("popup.can_not_use_protection_item_in_deceleration_area"));
			return;
		}
		if (tile.NotAllowProtection ()) {
			App.GUIMgr.OpenConfirmation (DI18n.T ("popup.can_not_use_protection_item_in_city_around"));
			return;
		}

		// 检测是否有正在进犯的队伍，等待/战斗状态的queue并且不是KeepConnection就是
		var is_hostile = false;
		foreach (KeyValuePair<string, MarchVO> pair in App.ProxyMgr.MarchProxy.AttackerMarches) {
			MarchVO val = pair.Value;
			if (val.IsHostileToCityMarch ()) {
				is_hostile = true;
				break;
			}
		}
		var is_replace = false;
		if (reduceTime > 0 && reduceTime < (vo.parameter_1 / 1000)) {
			is_replace = true;
		}

		// Built as a closure so it can run immediately or be handed to the confirmation dialog;
		// the request carries the city id.
		System.Action use_action = () => {
			var args = new DefenseItemArgs ();
			args.cityId = App.ProxyMgr.CityProxy.city.id;
			using (var stream = new MemoryStream ()) {
				Serializer.Serialize (stream, args);
				if (need_buy) {
					App.ProxyMgr.PlayerItemProxy.BuyAndUseItem (itemName, 1, stream.ToArray (), null, null);
				} else {
					App.ProxyMgr.PlayerItemProxy.UseItem (itemName, 1, stream.ToArray (), null, null);
				}
			}
		};
		// A hostile march takes priority over the replace prompt; both ask for confirmation before
		// use_action runs.
		if (is_hostile) {
			var dicty = new Dictionary<string, object> ();
			dicty.Add ("item_name", itemConfigName);
			Tupple<string, System.Action> args = new Tupple<string, System.Action> (DI18n.T ("popup.end_enemy_march", dicty), use_action);
			App.GUIMgr.OpenDialog (GUIDialogId.DoubleConfirm,
				args, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
		} else if (is_replace) {
			var dicty = new Dictionary<string, object> ();
			dicty.Add ("item_name", itemConfigName);
			Tupple<string, System.Action> args = new Tupple<string, System.Action> (DI18n.T ("popup.item_proteciton.replace", dicty), use_action);
			App.GUIMgr.OpenDialog (GUIDialogId.DoubleConfirm,
				args, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
		} else {
			use_action ();
		}
	}


}
