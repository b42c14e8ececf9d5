/*
 * Builds display records for rewards and drop icons. A factory switches on the reward's ItemType,
 * picks a DropType, and lets the constructor allocate the matching detail object. It then fills
 * names, icons, quality and localized text from the static data tables and the translation lookup.
 * The stored item kind lets GetOwnCount later ask the relevant proxy how many the player holds,
 * and a static comparison orders records by general name, then by item order.
 */
using GDSKit;
using proto_structs;

/// <summary>
/// 从服务器传下来的掉落道具
/// </summary>
public class DropItemVO {
	/// <summary>
	/// 道具类型
	/// </summary>
	public enum DropType {
		ITEM,
		GENERAL,
		FRAGMENT,
		RESOURCE,
		GENERAL_EXP,
		GENERAL_EXPLOIT,
		GENERAL_SOUL,
		VIP_EXP,
		ALLIANCE_CONTRIBUTION,
		EQUIPMENT,			//装   备
		EQUIPMENT_FRAGMENT, //装备碎片
		ARENA_SCORE, 		// 竞技场积分
	}

	/// <summary>
	/// Chooses how the drop cell lays out icon and count; the factory stores the caller's choice
	/// unchanged.
	/// </summary>
	public enum DropStyle {
		/// <summary>
		/// 图片下方带数量
		/// </summary>
		CountBelowIcon,
		/// <summary>
		/// 图片右方带数量
		/// </summary>
		CountBesidesIcon,
		/// <summary>
		/// 合成消耗
		/// </summary>
		Cost,
		/// <summary>
		/// 抽卡
		/// </summary>
		LuckyDraw,
		/// <summary>
		/// 不带数量
		/// </summary>
		NoCount,
		/// <summary>
		/// 图片右方带数量且不缩放
		/// </summary>
		CountBesidesIconNoScale,
		/// <summary>
		/// 右下角带数量
		/// </summary>		
		CountRightBottom,
		/// <summary>
		/// 右方带数量
		/// </summary>
		SmallIconWithCountAtRight,
	}

	/// <summary>
	/// Filled for GENERAL and FRAGMENT records; for a fragment, name holds the matching general's
	/// name rather than the fragment key, so fragments of one general sort together and their owned
	/// count is looked up by general.
	/// </summary>
	public class GeneralInfo {
		public string name;
		public bool isTransmuted;//将军卡
		public string troopType;//兵种类型
		public int score;
	}

	/// <summary>
	/// Shared by plain items and by the currency-like drops; order is the second key of Comparer
	/// and stays 0 unless a normal item or contribution row supplies it.
	/// </summary>
	public class ItemInfo {
		public string iconName;
		public int order;
		public string itemName;

		public ItemInfo()
		{
			itemName = string.Empty;
		}
	}

	/// <summary>
	/// In the factory, mEquipment holds the whole equipment row, also for fragments, so quality and
	/// part come from it; fragmentName is set only for fragments and keys the owned-count query.
	/// </summary>
	public class EquipmentInfo {
		public equipment_list mEquipment;
		public string fragmentName = string.Empty;
	}

	/// <summary>
	/// Set only by the ItemType factory after its switch; records made through the constructor or
	/// GreatPlayerExp keep the enum's default value.
	/// </summary>
	public ItemType itemType;
	public DropType mDropType;
	public GeneralInfo mGeneralInfo;
	public ItemInfo mItemInfo;
	public EquipmentInfo mEquipmentInfo;

	public int count;
	/// <summary>
	/// Starts at 1; resource, glory, alliance experience and soul cases reset it to 0, while
	/// general experience, exploit, growth, VIP, contribution and arena cases leave 1.
	/// </summary>
	public int quality = 1;
	public bool isShowCount = true;
	public DropStyle style;
	public string name = string.Empty;
	public string desc = string.Empty;
	public bool isShowName = false;

	/// <summary>
	/// Allocates one detail object by drop type and leaves the other two null, which is how
	/// Comparer and the info dialog tell records apart: GENERAL and FRAGMENT get GeneralInfo,
	/// EQUIPMENT and EQUIPMENT_FRAGMENT get EquipmentInfo, and every other listed type gets
	/// ItemInfo. A value outside the enum gets none.
	/// </summary>
	public DropItemVO(DropType dropType)
	{
		switch(dropType)
		{
			case DropType.GENERAL:
				mGeneralInfo = new GeneralInfo();
				break;

			case DropType.ITEM:
				mItemInfo = new ItemInfo();
				break;

			case DropType.FRAGMENT:
				mGeneralInfo = new GeneralInfo();
				break;

			case DropType.RESOURCE:
			case DropType.GENERAL_EXP:
			case DropType.GENERAL_EXPLOIT:
			case DropType.GENERAL_SOUL:
				mItemInfo = new ItemInfo();
				break;

			case DropType.VIP_EXP:
				mItemInfo = new ItemInfo();
				break;

			case DropType.ALLIANCE_CONTRIBUTION:
				mItemInfo = new ItemInfo();
				break;
				
			case DropType.EQUIPMENT:
				mEquipmentInfo = new EquipmentInfo();
				break;
			
			case DropType.EQUIPMENT_FRAGMENT:
				mEquipmentInfo = new EquipmentInfo();
				break;

			case DropType.ARENA_SCORE:
				mItemInfo = new ItemInfo();
				break;

			default:
				break;
		}

		mDropType = dropType;
	}

	/// <summary>
	/// Fits List.Sort as a Comparison. A record without general info compares as an empty name, so
	/// it comes before any general or fragment; equal names fall through to ascending item order,
	/// where a record without ItemInfo counts as int.MaxValue and goes last. Example: two fragments
	/// of one general have equal names and no ItemInfo, so they compare equal and stay adjacent.
	/// </summary>
	public static int Comparer(DropItemVO lhr, DropItemVO rhr)
	{
		string lhrGeneralName = (lhr.mGeneralInfo != null)? lhr.mGeneralInfo.name : string.Empty;
		string rhrGeneralName = (rhr.mGeneralInfo != null)? rhr.mGeneralInfo.name : string.Empty;
		if (lhrGeneralName != rhrGeneralName)
		{
			return lhrGeneralName.CompareTo(rhrGeneralName);
		}
		//革命之后所有道具共用一个类型
		//在云津畅游活动中玩家可能会拿到两个将军碎片
		//所以这里需要排序一下（否则断线重连之后道具显示有可能不在一起）

		int lhrItemOrder = (lhr.mItemInfo != null)? lhr.mItemInfo.order : int.MaxValue;
		int rhrItemOrder = (rhr.mItemInfo != null)? rhr.mItemInfo.order : int.MaxValue;
		return lhrItemOrder.CompareTo(rhrItemOrder);
	}
	
	/// <summary>
	/// 根据材料名称获得掉落VO
	/// </summary>
	/// <returns>The icon drop item VO.</returns>
	/// <param name="name">Name.</param>
	public static DropItemVO GetItemIconDropItemVO(string name)
	{
		// If the name has no table row, the record still comes back with an empty item name, no
		// icon and quality 1; the count is hidden in both cases.
		DropItemVO dropItem = new DropItemVO(DropType.ITEM);
		item _item = item.GetInstance(name);
		if(_item != null)
		{
			dropItem.mItemInfo.iconName = _item.item_icon;
			dropItem.mItemInfo.itemName = _item.item_name;
			dropItem.quality = _item.item_quality;
		}
		dropItem.isShowCount = false;
		return dropItem;
	}

	public static string GetFragmentText(string generalName)
	{
		// The key uses the lower-cased general name, so "Abc" gives "general.abc.name"; a null
		// name throws at ToLower.
		string generalDisplayName = DI18n.T("general." + generalName.ToLower() + ".name");

		var dic = new System.Collections.Generic.Dictionary<string, object>();
		dic.Add("general_name", generalDisplayName);
		return DI18n.T("general.piece.name", dic);
	}

	public void GetQuality() 
	{
		quality = 0;
	}

	/// <summary>
	/// Logs and returns null for an ItemType with no case, so callers must check. The meaning of
	/// name depends on the type: an item key, a general name, a general fragment key, an equipment
	/// key or an equipment fragment key; resources and currencies ignore it.
	/// </summary>
	public static DropItemVO CreatDropItemVO(ItemType type, 
	                                         string name, 
	                                         int num, 
	                                         DropStyle dropStyle = DropStyle.CountBelowIcon,
	                                         bool isShowCount = true,
	                                         bool isShowName = false)
	{
		DropItemVO vo = null;
		switch (type) {
		case ItemType.ITEM_NORMAL:
			vo = new DropItemVO(DropType.ITEM);
			{
				item itemInstance = item.GetInstance (name);
				// The stored itemName is the table's item_name, which GetOwnCount later passes to
				// the player item proxy, while the display name key is built from the passed name.
				vo.mItemInfo.itemName = itemInstance.item_name;
				vo.mItemInfo.iconName = itemInstance.item_icon;
				vo.mItemInfo.order = itemInstance.item_order;
				vo.quality = itemInstance.item_quality;
				vo.count = num;
				vo.style = dropStyle;
				vo.name = DI18n.T ("item." + name + ".name");
				vo.desc = DI18n.T ("item." + itemInstance.item_name+".desc");
			}
			break;
		case ItemType.ITEM_GENERAL:
			vo = new DropItemVO (DropType.GENERAL);
			vo.mGeneralInfo.name = name;
			vo.count = num;
			// Quality comes from the player's general data, indexed by general name, not from the
			// static table.
			vo.quality = App.ProxyMgr.GeneralProxy.GeneralFinalInfos[name].quality;
			vo.style = dropStyle;
			vo.name = DI18n.T("general."+name.ToLower()+".name");
			break;
		case ItemType.ITEM_GENERAL_FRAGMENTS:
			vo = new DropItemVO(DropType.FRAGMENT);
			{
				general_fragment_state fragmentState = general_fragment_state.GetInstance(name);
				// The fragment row points to its general, and everything shown comes from that
				// general's stats.
				general_stats stat = general_stats.GetInstance(fragmentState.fragment_matching_general);
				vo.mGeneralInfo.name = stat.general_name;
				vo.mGeneralInfo.troopType = stat.recommend_troop;
				vo.mGeneralInfo.score = stat.general_score;
				vo.quality = stat.general_quality;
				vo.count = num;
				vo.style = dropStyle;
				
				var dic = new System.Collections.Generic.Dictionary<string, object>();
				string generalDisplayName = DI18n.T("general."+stat.general_name+".name");
				dic.Add("general_name",generalDisplayName);
				// The fragment row's exchange figure fills the piece_number placeholder in the
				// description.
				dic.Add("piece_number",fragmentState.generl_exchange_fragment);
				vo.desc = DI18n.T("general.piece.desc",dic);
				vo.name = GetFragmentText (stat.general_name);
			}
			break;
		case ItemType.ITEM_FOOD:
			vo = new DropItemVO (DropType.RESOURCE);
			vo.count = num;
			vo.mItemInfo.iconName = "item_less_food";
			vo.style = dropStyle;
			vo.quality = 0;
			vo.name = DI18n.T ("common.food");
			break;
		case ItemType.ITEM_WOOD:
			vo = new DropItemVO (DropType.RESOURCE);
			vo.count = num;
			vo.mItemInfo.iconName = "item_less_wood";
			vo.style = dropStyle;
			vo.quality = 0;
			vo.name = DI18n.T ("common.wood");
			break;
		case ItemType.ITEM_SILVER:
			vo = new DropItemVO (DropType.RESOURCE);
			vo.count = num;
			vo.mItemInfo.iconName = "item_less_silver";
			vo.style = dropStyle;
			vo.quality = 0;
			vo.name = DI18n.T ("common.silver");
			break;
		case ItemType.ITEM_GOLD:
			vo = new DropItemVO (DropType.RESOURCE);
			vo.mItemInfo.iconName = "item_gold";
			vo.count = num;
			vo.style = dropStyle;
			vo.quality = 0;
			vo.name = DI18n.T ("common.gold");
			break;
		case ItemType.ITEM_GENERAL_EXP:
			vo = new DropItemVO (DropType.GENERAL_EXP);
			vo.mItemInfo.iconName = "general_exp";
			vo.style = dropStyle;
			vo.count = num;
			vo.name = DI18n.T ("common.general_exp");
			break;
		case ItemType.ITEM_GENERAL_EXPLOIT:
			vo = new DropItemVO (DropType.GENERAL_EXPLOIT);
			vo.mItemInfo.iconName = "general_exploit";
			vo.style = dropStyle;
			vo.count = num;
			vo.name = DI18n.T ("common.honor");
			break;
		case ItemType.ITEM_GENERAL_GROWTH_POINT:
			vo = new DropItemVO (DropType.GENERAL_SOUL);
			vo.mItemInfo.iconName = "general_soul";
			vo.style = dropStyle;
			vo.count = num;
			vo.name = DI18n.T ("common.general_enhance_value");
			break;
		case ItemType.ITEM_VIP_EXP:
			vo = new DropItemVO (DropType.VIP_EXP);
			vo.mItemInfo.iconName = "general_exp";
			vo.count = num;
			vo.name = DI18n.T ("common.vip_exp");
			break;
		case ItemType.ITEM_ALLIANCE_CONTRIBUTION:
			vo = new DropItemVO (DropType.ALLIANCE_CONTRIBUTION);
			{
				item itemInstance = item.GetInstance ("contribution");
				vo.mItemInfo.itemName = itemInstance.item_name;
				vo.mItemInfo.iconName = itemInstance.item_icon;
				vo.mItemInfo.order = itemInstance.item_order;
				// The fixed icon replaces the one read from the table three lines above.
				vo.mItemInfo.iconName = "item_alliance_contribution";
				vo.count = num;
				vo.name = DI18n.T ("alliance.fund");
				vo.desc = DI18n.T ("item." + itemInstance.item_name + ".desc");
			}
			break;
		case ItemType.ITEM_ARENA_SCORE:
			vo = new DropItemVO (DropType.ARENA_SCORE);
			vo.mItemInfo.iconName = "item_arena_token";
			vo.count = num;
			vo.name = DI18n.T ("arena_token");
			break;
		case ItemType.ITEM_TREASURE: // 奇迹之印道具
			// Like a normal item but without order or description, so order stays 0 and desc stays
			// empty.
			vo = new DropItemVO (DropType.ITEM);
			{
				item itemInstance = item.GetInstance (name);
				vo.mItemInfo.itemName = itemInstance.item_name;
				vo.mItemInfo.iconName = itemInstance.item_icon;
				vo.count = num;
				vo.quality = itemInstance.item_quality;
				vo.style = dropStyle;
				vo.name = DI18n.T ("item." + name + ".name");
			}
			break;
		case ItemType.ITEM_EQUIPMENT:
			vo = new DropItemVO(DropType.EQUIPMENT);
			{
				var equipmentInstance = equipment_list.GetInstance(name);
				vo.mEquipmentInfo.mEquipment = equipmentInstance;
				vo.count = num;
				vo.quality = equipmentInstance.equipment_quality;
				vo.style = dropStyle;
				vo.name = EquipmentProxy.GetEquipmentName(equipmentInstance.equipment_quality, (EquipmentPostion)equipmentInstance.equipment_part);
				vo.desc = EquipmentProxy.GetEquipmentDesc(equipmentInstance.equipment_quality, (EquipmentPostion)equipmentInstance.equipment_part);
			}
			break;
		case ItemType.ITEM_EQUIPMENT_FRAGMENT:
			vo = new DropItemVO(DropType.EQUIPMENT_FRAGMENT);
			{
				var fragmentInstance = equipment_list_fragment.GetInstance(name);
				// The fragment keeps the full equipment row it belongs to, so its quality, name
				// and text are those of that equipment; the passed fragment key is kept separately
				// for the owned-count query.
				var equipmentInstance = equipment_list.GetInstance(fragmentInstance.equipment_fragment_corresponding_equipment_name);
				vo.mEquipmentInfo.mEquipment = equipmentInstance;
				vo.mEquipmentInfo.fragmentName = name;
				vo.count = num;
				vo.quality = equipmentInstance.equipment_quality;
				vo.style = dropStyle;
				vo.name = EquipmentProxy.GetEquipmentFragmentName(equipmentInstance.equipment_quality, (EquipmentPostion)equipmentInstance.equipment_part);
				vo.desc = EquipmentProxy.GetEquipmentFragmentDesc(equipmentInstance.equipment_quality, (EquipmentPostion)equipmentInstance.equipment_part);
			}
			break;
		case ItemType.ITEM_GLORY: // 荣耀值
			{
				vo = new DropItemVO(DropType.RESOURCE);
				vo.count = num;
				vo.mItemInfo.iconName = "general_exploit";
				vo.style = dropStyle;
				vo.quality = 0;
				vo.name = DI18n.T("common.honor");
			}
			break;
		case ItemType.ITEM_ALLIANCE_EXP: // 联盟经验值
			vo = new DropItemVO(DropType.RESOURCE);
			{
				vo.mItemInfo.itemName = "alliance_exp";
				vo.mItemInfo.iconName = "alliance_exp";
				vo.quality = 0;
				vo.count = num;
				vo.style = dropStyle;
				vo.name = DI18n.T("item.alliance_exp.name");
				vo.desc = DI18n.T("item.alliance_exp.desc");
			}
			break;
		case ItemType.ITEM_PLAYER_SOUL:
			vo = new DropItemVO(DropType.RESOURCE);
			{
				vo.mItemInfo.itemName = "icon_soul";
				vo.mItemInfo.iconName = "icon_soul";
				vo.quality = 0;
				vo.count = num;
				vo.style = dropStyle;
				vo.name = DI18n.T("item.general_soul.name");
				vo.desc = DI18n.T("item.general_soul.desc");
			}
			break;
		default:
			DebugLogger.LogError ("未处理过的新的道具类型" + type.ToString (), DebuggerType.Common);
			break;

		}
		// Applied after the switch to every built record, so these flags override anything a case
		// set; itemType here is what GetOwnCount later switches on.
		if (vo != null) {
			vo.itemType = type;
			vo.isShowName = isShowName;
			vo.isShowCount = isShowCount;
		}
		return vo;
	}

	/// <summary>
	/// 根据服务器数据创建Vo
	/// </summary>
	/// <returns>The drop item VO.</returns>
	/// <param name="reward">Reward.</param>
	public static DropItemVO CreatDropItemVO(Reward reward, 
	                                         DropStyle dropStyle = DropStyle.CountBelowIcon,
	                                         bool isShowCount = true,
	                                         bool isShowName = false)
	{
		// The explicit int cast narrows reward.num; counts outside int range do not survive it.
		return CreatDropItemVO (reward.type, reward.name, (int)reward.num, dropStyle, isShowCount, isShowName);
	}

	/// <summary>
	/// Built by hand as a RESOURCE with ItemInfo, but with no name, quality 1 and no itemType, so
	/// GetOwnCount switches on the enum's default value.
	/// </summary>
	public static DropItemVO GreatPlayerExp(int exp, DropStyle dropStyle)
	{
		DropItemVO vo = new DropItemVO (DropType.RESOURCE);
		vo.mItemInfo.iconName = "item_exp_player";

		vo.count = exp;
		vo.style = dropStyle;
		return vo;
	}

	/// <summary>
	/// 获取该道具已拥有数量
	/// </summary>
	/// <returns>The own count.</returns>
	public int GetOwnCount ()
	{
		// Only normal items, general fragments and equipment fragments query a proxy; every other
		// listed type reports 0, and an unlisted type logs an error and reports 0.
		int ownCnt = 0;

		switch (itemType) 
		{
		case ItemType.ITEM_NORMAL:
			ownCnt = App.ProxyMgr.PlayerItemProxy.GetItemCount (this.mItemInfo.itemName);
			break;
		case ItemType.ITEM_GENERAL:
			break;
		case ItemType.ITEM_GENERAL_FRAGMENTS:
			// Counted by general name, since the factory stores that name rather than the fragment
			// key.
			ownCnt = App.ProxyMgr.GeneralFragmentProxy.GetFragmentNumberByGeneralName(this.mGeneralInfo.name);
			break;
		case ItemType.ITEM_FOOD:
			break;
		case ItemType.ITEM_WOOD:
			break;
		case ItemType.ITEM_SILVER:
			break;
		case ItemType.ITEM_GOLD:
			break;
		case ItemType.ITEM_GENERAL_EXP:
			break;
		case ItemType.ITEM_GENERAL_EXPLOIT:
			break;
		case ItemType.ITEM_GENERAL_GROWTH_POINT:
			break;
		case ItemType.ITEM_VIP_EXP:
			break;
		case ItemType.ITEM_ALLIANCE_CONTRIBUTION:
			break;
		case ItemType.ITEM_ARENA_SCORE:
			break;
		case ItemType.ITEM_TREASURE:
			break;
		case ItemType.ITEM_EQUIPMENT:
			break;
		case ItemType.ITEM_EQUIPMENT_FRAGMENT:
			ownCnt = App.ProxyMgr.EquipmentProxy.GetOwnEquipmentFragmentNumber(this.mEquipmentInfo.fragmentName);
			break;
		case ItemType.ITEM_GLORY:
			break;
		case ItemType.ITEM_ALLIANCE_EXP:
			break;
		case ItemType.ITEM_PLAYER_SOUL:
			break;
		default:
			DebugLogger.LogError ("未处理过的新的道具类型" + itemType.ToString (), DebuggerType.Common);
			break;
		}

		return ownCnt;
	}
}
