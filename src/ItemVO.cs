/*
 * Pairs a shop row with its item row and an owned count; name and desc are translation lookups
 * keyed by the item row's item_name.
 */
using UnityEngine;
using GDSKit;

/// <summary>
/// 物品商店物品出售商品
/// </summary>
public class ItemVO {

	public shop shop;
	public item item;
	public int ownCnt;

	public ItemVO() {
	}

	public string name {
		get {
			return getName (item);
		}
	}
	public string desc {
		get {
			return getDesc (item);
		}
	}


	public static string getName(item _item) {
		return DI18n.T ("item." + _item.item_name + ".name");
	}
	
	public static string getDesc(item _item) {
		return DI18n.T ("item." + _item.item_name+".desc");
	}

}
