/// <summary>
/// Describes one filter tab of an item list: it pairs a list kind with an item category and derives
/// the tab's localized label and icon sprite name from the category enum's member name.
/// </summary>
public class ItemFilterVO {
	
	public ItemFilterType filterType;

	public ItemSort item_sort;

	public bool isHot;

	public ItemFilterVO(ItemFilterType filterType, ItemSort itemSort){
		this.filterType = filterType;
		this.item_sort = itemSort;
	}

	/// <summary>
	/// 获取名字
	/// </summary>
	/// <returns>The disp name.</returns>
	public string GetDispName(){
		// A hot tab shows the special label, whatever its category.
		if(isHot){
			return DI18n.T ("common.item_special");
		}else{
			return DI18n.T ("common.item_" + item_sort.ToString());
		}
	}

	public static string GetFilterTypeName(ItemFilterType inFilterType){
				
		string filterTypeName = string.Empty;
		// Filter types without a case return an empty string.
		switch (inFilterType) {
		case ItemFilterType.Inventory:

			filterTypeName = DI18n.T ("common.item");
			break;
		case ItemFilterType.Store:
			filterTypeName = DI18n.T ("common.store");
			break;
		case ItemFilterType.AllianceShop:
			filterTypeName = DI18n.T ("dialog.alliance_shop.title");
			break;
		case ItemFilterType.MysteryShop:
			filterTypeName = DI18n.T ("dialog.blackmarket.title");
			break;
		case ItemFilterType.ArenaShop:
			filterTypeName = DI18n.T ("button.arena_shop");
			break;
		default:
			break;
		}
		return filterTypeName;

	}

	/// <summary>
	/// 根据商品类型获取Sprit 名字
	/// </summary>
	/// <returns>The sprite name.</returns>
	public string GetSpriteName(){
		// Renaming an ItemSort member changes this sprite name and the label key above.
		return "icon_shop_" + this.item_sort.ToString();
	}

}
