/*
 * Drives the castle skin list screen: on open it hands the view its buy and switch handlers,
 * initialises it and starts on the All tab. Listener events refresh the detail panel when a skin
 * ticket is picked, reload the Own list when owned skins change, and forward heartbeats to the
 * view. Buying, using a ticket and switching skins all report to one success handler, which moves
 * the view to the Own tab or refreshes the current detail.
 */
using UnityEngine;
using proto_structs;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// 主城皮肤列表 - 业务类
/// </summary>
public class CastleSkinMediator : Mediator<CastleSkinView>
{
    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.SkinTicketSelected, OnSkinTicketSelected);
        AddListener(EventId.CastleSkinListChanged, OnSkinListChanged);
        AddListener(EventId.HeartBeat, View.OnHeartBeat);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.BuyOrExchangeHandler = OnBuyOrExchangeClicked;
        View.SwitchSkinHandler = OnSwitchSkinClicked;

        View.Init();
        View.SwitchToggle(SkinToggleType.All);
    }

    private void OnSkinTicketSelected(object param)
    {
        if (param is SkinItemVO)
        {
            SkinItemVO skinTicket = (SkinItemVO)param;
            UpdateSkinInfo(skinTicket);
        }
    }

    private void OnSkinListChanged(object param)
    {
        if(View.toggleType == SkinToggleType.Own)
        {
            View.SetSkinData(View.GetOwnSkinList());
        }
    }

    /// <summary>
    /// 根据当前选中的皮肤更新详情
    /// </summary>
    /// <param name="skinTicket"></param>
    private void UpdateSkinInfo(SkinItemVO skinTicket)
    {
        View.UpdateSkinInfo(skinTicket);
    }

    /// <summary>
    /// buy item or exchange it
    /// </summary>
    /// <param name="skinItem"></param>
    private void OnBuyOrExchangeClicked(SkinItemVO skinItem)
    {
        // Owned tickets are used directly; otherwise a shop entry is bought with gold; with
        // neither, nothing happens. If the skin is already owned, a double-confirm dialog warns
        // before the ticket is spent.
        if(skinItem.ownCnt > 0)
        {
            if (App.ProxyMgr.CityProxy.IsOwnCastleSkin(skinItem.skin.skin_id))
            {
                App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, System.Action>(DI18n.T("popup.skin.use_ticket_superfluous"), () => {
                    ItemUseFunc.UseSkinItem(skinItem.item, 1, false, OnSkinOperationSuccess);
                }));
            }
            else
            {
                ItemUseFunc.UseSkinItem(skinItem.item, 1, false, OnSkinOperationSuccess);
            }
        }
        else if(skinItem.shop != null)
        {
            // The fourth argument to UseSkinItem is false on the owned-ticket path and true on
            // this buy path. A player with 500 gold facing an off_price of 600 gets the
            // gold-not-enough dialog instead.
            if (App.ProxyMgr.PlayerProxy.player.gold >= (ulong)skinItem.shop.off_price)
            {
                if (App.ProxyMgr.CityProxy.IsOwnCastleSkin(skinItem.skin.skin_id))
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, System.Action>(DI18n.T("popup.skin.use_ticket_superfluous"), () => {
                        ItemUseFunc.UseSkinItem(skinItem.item, 1, true, OnSkinOperationSuccess);
                    }));
                }
                else
                {
                    ItemUseFunc.UseSkinItem(skinItem.item, 1, true, OnSkinOperationSuccess);
                }
            }
            else
            {
                App.GUIMgr.OpenGoldNotEnough();
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// switch skin or change back to normal skin
    /// </summary>
    /// <param name="skinTicket"></param>
    private void OnSwitchSkinClicked(SkinItemVO skinTicket)
    {
        if (skinTicket == null)
        {
            return;
        }

        // Normal and camp-leader entries request skin id 0 instead of their own skin id.
        if (skinTicket.type == CastleSkinType.Normal || skinTicket.type == CastleSkinType.CampLeader)
        {
            App.ProxyMgr.CityProxy.RqChangeCastleSkin(0, OnSkinOperationSuccess);
        }
        else
        { 
            App.ProxyMgr.CityProxy.RqChangeCastleSkin(skinTicket.skin.skin_id, OnSkinOperationSuccess);
        }
    }

    private void OnSkinOperationSuccess()
    {
        if (View.toggleType == SkinToggleType.All)
        {
            List<SkinItem> lstSkinItem = View.GetOwnSkinList();
            // FindIndex returns -1 when the current ticket's skin is not among the owned skins,
            // and Math.Max clamps that to 0 so the Own tab opens on its first entry.
            int index = System.Math.Max(0, lstSkinItem.FindIndex((x) => { return x.current.skin.skin_id == View.currentSkinTicket_.skin.skin_id; }));
            View.SwitchToggle(SkinToggleType.Own, View.GetOwnSkinList(), index);
        }
        else
        {
            UpdateSkinInfo(View.currentSkinTicket_);
        }
    }
}
