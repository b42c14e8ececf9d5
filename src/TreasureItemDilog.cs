/*
 * A popup that describes one treasure item. InitData takes a treasure config id and an item name.
 * It shows the item icon and localized name, the coordinates of the player's most recently updated
 * treasure from TreasureProxy, and one icon for each entry in the config's display drop list. The
 * go button passes the stored treasure coordinates to gotoTreasureHandler, which the owning
 * mediator assigns. UpdateTreasureInfo can refresh the coordinate label after the popup is open.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// 藏宝点绿色图标点击后弹出来的的提示框
/// </summary>
public class TreasureItemDilog : GUIDialog
{
    public UILabel lbTreasureName;
    public UILabel lbCoord;
    public DropItem DropItemTemplete;
    public UILabel lbGetDrops;
    public UILabel lbBtnGo;
    public UIButton buttonGo;

    public UIGrid dropItemGrid;
    public GameObject dropsRoot;
    public GameObject treasureItemRoot;
    const string GloryName = "glory";
    private DropItem treasureItem;
    public float dropItemScale = 0.9f;//tmp size
    public System.Action<Coord> gotoTreasureHandler;
    /// <summary>
    /// A fresh DropItem is instantiated under dropsRoot for every entry on each call, and earlier
    /// children are not removed here. Setting repositionNow makes the grid lay out the new children
    /// on its next update.
    /// </summary>
    void SetDrops(List<DropItemVO> drops)
    {
        for (int i = 0; i < drops.Count; i++)
        {
            var item = Instantiate(DropItemTemplete) as DropItem;
            item.gameObject.SetActive(true);
            item.SetData(drops[i]);
            item.name = "item" + i;
            Utils.AddChildAndReset(dropsRoot, item.gameObject);
            item.transform.localScale = Vector3.one * dropItemScale;
        }
        dropItemGrid.repositionNow = true;
    }
    /// <summary>
    /// Unlike the drop icons, the single treasure-item icon is created on first use and reused
    /// after that. Later calls only replace its data and the name label.
    /// </summary>
    void SetTreasureItem(string itemName)
    {
        var dropItemvo = DropItemVO.CreatDropItemVO(ItemType.ITEM_NORMAL, itemName, 1, DropItemVO.DropStyle.CountBelowIcon, false, false);
        if(treasureItem == null)
        {
            treasureItem = Instantiate(DropItemTemplete) as DropItem;
            treasureItem.gameObject.SetActive(true);
            Utils.AddChildAndReset(treasureItemRoot, treasureItem.gameObject);
            treasureItem.transform.localScale = Vector3.one * dropItemScale;
        }
        treasureItem.SetData(dropItemvo);
        lbTreasureName.text = DI18n.T("item." + itemName + ".name");
    }
    proto_structs.TreasureInfo mtreasure;
    /// <summary>
    /// Coordinates come from the latest treasure update, not from treasureId. With no update yet,
    /// the coordinate label is cleared and the go button is disabled, so OnClickGotoTreasure has no
    /// target.
    /// </summary>
    public void InitData(int treasureId,string itemName )
    {
        var treasureConf = GDSKit.treasure.GetInstance(treasureId);

        TreasureInfo info = App.ProxyMgr.TreasureProxy.GetLastTreasureInfo();
        lbGetDrops.text = DI18n.T("dialog.treasure.chance_to_get");
        lbBtnGo.text = DI18n.T("button.treasure");
        SetTreasureItem(itemName);
        UIEventListener.Get(buttonGo.gameObject).onClick = OnClickGotoTreasure;
        if(info != null)
        {
            SetCoord(new Coord((int)info.x,(int)info.y));
            buttonGo.isEnabled = true;
            mtreasure = info;
        }
        else
        {
            lbCoord.text = string.Empty;
            buttonGo.isEnabled = false;
        }
        List<DropItemVO> list = new List<DropItemVO>();
        for (int i = 0; i < treasureConf.droplist_display.Count; i++)
        {
            
            string drop = treasureConf.droplist_display[i];
            DropItemVO dropVO;
            Reward reward = new Reward();
            // Only the glory check ignores case. For example, "Glory" matches here, but
            // "Fragment_x" would not take the fragment branch, because Contains is case-sensitive.
            if (drop.ToLower().Equals(GloryName))
            {
                dropVO = DropItemVO.CreatDropItemVO(ItemType.ITEM_GLORY, string.Empty, 1, DropItemVO.DropStyle.CountBelowIcon, true, false);
            }
            else if (drop.Contains("fragment"))
            {
                reward.type = ItemType.ITEM_GENERAL_FRAGMENTS;
                reward.num = 1;
                reward.name = drop;
                dropVO = DropItemVO.CreatDropItemVO(reward, DropItemVO.DropStyle.CountBelowIcon, true, false);
            }
            else
            {
                reward.type = ItemType.ITEM_NORMAL;
                reward.num = 1;
                reward.name = drop;
                dropVO = DropItemVO.CreatDropItemVO(reward, DropItemVO.DropStyle.CountBelowIcon, true, false);
            }
            // Every drop is built with a count of 1. Hiding the count and name leaves only the
            // icon showing what may drop.
            dropVO.isShowCount = false;
            dropVO.isShowName = false;
            list.Add(dropVO);
        }
        SetDrops(list);
    }

    public void SetCoord(Coord c)
    {
        lbCoord.text = "(" + c.x + "," + c.y + ")";
    }

    /// <summary>
    /// Only the label is refreshed. mtreasure and the button's enabled state keep the values set by
    /// InitData, so the go button still targets the earlier treasure.
    /// </summary>
    public void UpdateTreasureInfo()
    {
        var info = App.ProxyMgr.TreasureProxy.GetLastTreasureInfo();
        if(info != null)
        {
            SetCoord(new Coord((int)info.x,(int)info.y));
        }
        else
        {
            lbCoord.text = string.Empty;
        }
    }

    void OnClickGotoTreasure(GameObject go)
    {
        if(mtreasure != null && gotoTreasureHandler!=null)
        {
            gotoTreasureHandler.Invoke(new Coord((int)mtreasure.x, (int)mtreasure.y));
        }
    }
}
