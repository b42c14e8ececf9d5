/*
 * Shows one shop entry: ShopItemVO wraps a DropItemVO, ShopItem creates a DropItem icon when first
 * needed and fills the name, owned-count and buyable-count labels, and ShopItemGenerate builds the
 * VO and a localized description chosen by ware type.
 */
using UnityEngine;
using GDSKit;
using proto_structs;
using System.Collections.Generic;

public class ShopItemVO
{
    public DropItemVO dropItemVo;
}

public class ShopItem : MonoBehaviour
{
    public UILabel nameLb;
    public UILabel canBuyNumLb;
    public UILabel ownNumLb;
    public GameObject parentItem;
    public GameObject dropItemTmp;
    public Color ownNumColor;
    public Color buyNumColor;
    private ShopItemVO _shopVo;
    private DropItem dropItem;
    public void SetData(ShopItemVO vo)
    {
        Color color = Color.white;
        _shopVo = vo;
        // The icon is created once and reused when the row is rebound.
        if (dropItem == null)
        {
            GameObject itemGo = GameObject.Instantiate(dropItemTmp) as GameObject;
            itemGo.SetActive(true);
            Utils.AddChildAndReset(parentItem, itemGo);
            dropItem = itemGo.GetComponent<DropItem>();
        }
        dropItem.SetData(_shopVo.dropItemVo);

        // The name takes the item's quality color, while both count labels use the colors set on
        // the component.
        color = Utils.getQualityColor(_shopVo.dropItemVo.quality);

        nameLb.color = color;
        canBuyNumLb.color = buyNumColor;
        ownNumLb.color = ownNumColor;
        ownNumLb.text = DI18n.T("common.own") + ": " + vo.dropItemVo.GetOwnCount();
        nameLb.text = vo.dropItemVo.name;
    }

    /// <summary>
    /// Separate from SetData so the buyable count can change without rebinding the item.
    /// </summary>
    public void SetCanBuyText(int num)
    {
        canBuyNumLb.text = DI18n.T("dialog.alliance_shop.buy_enable") + ":" + num.ToString();
    }
}

public class ShopItemGenerate
{
    public static ShopItemVO CreateShopItemVo(int wareType, string wareName)
    {
        ShopItemVO vo = new ShopItemVO();
        // Quantity 1 with the default drop style.
        vo.dropItemVo = DropItemVO.CreatDropItemVO((proto_structs.ItemType)wareType, wareName, 1);
       
        return vo;
    }

    public static string GetDesc(int wareType, string wareName)
    {
        string desc = string.Empty;
        // Ware type codes handled here are 1 for item, 3 for general fragment and 16 for equipment
        // fragment; 2, 4 through 7 and any other value give an empty string.
        switch (wareType)
        {
            case 1://item
                item item = GDSKit.item.GetInstance(wareName);
                // An item name that is not in config leaves the description empty.
                if (item != null)
                {
                    desc = DI18n.T("item." + item.item_name + ".desc");
                }
                break;
            case 2://装备
                break;
            case 3://碎片
                // The fragment row names its matching general, whose localized name and exchange
                // fragment count fill the general.piece.desc template.
                general_fragment_state state = general_fragment_state.GetInstance(wareName);
                general_stats stats = general_stats.GetInstance(state.fragment_matching_general);

                Dictionary<string, System.Object> strings = new Dictionary<string, System.Object>();
                var name = DI18n.T("general." + stats.general_name + ".name");
                strings.Add("general_name", name);
                strings.Add("piece_number", state.generl_exchange_fragment );

                desc = DI18n.T("general.piece.desc", strings);
                break;
            case 4:
            case 5:
            case 6:
            case 7:
                break;
            case 16://装备碎片
                equipment_list_fragment fragment = equipment_list_fragment.GetInstance(wareName);
                equipment_list equipment = equipment_list.GetInstance(fragment.equipment_fragment_corresponding_equipment_name);
                // The key is the equipment quality, an underscore, then the EquipmentPostion enum
                // name of its part. The piece number comes from the equipment_stats row for that
                // quality.
                string equipmentKey = equipment.equipment_quality.ToString() + "_" + ((proto_structs.EquipmentPostion)equipment.equipment_part).ToString();

                Dictionary<string, System.Object> pieceStrings = new Dictionary<string, System.Object>();
                pieceStrings.Add("piece_number", equipment_stats.GetInstance(equipment.equipment_quality).equipment_exchange_fragment);

                desc = DI18n.T("general.equipment_fragment." + equipmentKey + ".desc", pieceStrings);
                break;
        }

        return desc;
    }
}
