/*
 * One row of the resource-use list: shows an item's name, icon, quality colour and owned count,
 * and passes its item to CallbackUse when the use button is clicked.
 */
using UnityEngine;
using System;

public class ResourceUseItem : MonoBehaviour
{
    public Action<ItemVO> CallbackUse;

    public LoadTexture texIcon;
    public UISprite spriteQuality;
    public UILabel labelTitle;
    public UILabel labelCount;
    public UILabel labelCountValue;
    public UIButton buttonUse;

    private ItemVO vo;

    public void Init()
    {
        labelCount.text = DI18n.T("common.own");
        buttonUse.title.text = DI18n.T("button.use");

        UIEventListener.Get(buttonUse.gameObject).onClick = this.OnUse;
    }

    public void SetData(ItemVO vo)
    {
        this.vo = vo;
        labelTitle.text = vo.name;
        texIcon.spriteName = vo.item.item_icon;
        spriteQuality.color = Utils.getQualityColor(vo.item.item_quality);
        // The count is read from the item proxy by item name when data is set, not from the item's
        // own ownCnt.
        labelCountValue.text = App.ProxyMgr.PlayerItemProxy.GetItemCount(vo.item.item_name).ToString();
    }

    public void Dispose()
    {
        UIEventListener.Get(buttonUse.gameObject).onClick = null;
    }

    private void OnUse(GameObject go)
    {
        CallbackUse(vo);
    }
}
