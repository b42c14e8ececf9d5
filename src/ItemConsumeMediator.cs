/*
 * Mediator for the item-consume dialog that sets it up from the type of the open parameter. A
 * Coord sets up city relocation, and a MarchVO sets up a mass or normal march recall. An int sets
 * up rebuilding the outer city at that index, and a string sets up a gold purchase of
 * auto-building. Each case assigns View.hdlUse, which later receives whether the player chose
 * buy-and-use. The handlers read the data for their mode from mCoord, mMarchvo or mOutCityIndex.
 */
using UnityEngine;
using System;
using GDSKit;
using proto_structs;

public class ItemConsumeMediator : Mediator<ItemConsumeDialog>
{

    private Coord mCoord;
	private MarchVO mMarchvo;
	private int mOutCityIndex;

    public override void OnOpen(object param)
    {
		base.OnOpen(param);


        // 搬城
        if (param is Coord)
        {
            mCoord = (Coord)param;
			mMarchvo = null;
            View.hdlUse = relocate;

            int count = App.ProxyMgr.PlayerItemProxy.GetItemCount("advancedmovecity");
            GDSKit.shop _shop = GDSKit.shop.GetInstance("advancedmovecity");
            GDSKit.item _item = GDSKit.item.GetInstance("advancedmovecity");

            View.Init(count, _shop, _item, DI18n.T("dialog.confirm_to_move_city"), DI18n.T("button.use"), DI18n.T("button.buy_and_use"));

            return;
        }


        // 任意行军召回
        if (param is MarchVO)
        {
			mMarchvo = (MarchVO)param;

            // A mass march uses the mass recall item only while it is still marching; in any other
            // status it gets the normal recall item.
            if (mMarchvo.MarchInfo.massMarchInfo != null && mMarchvo.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING)
            {
                View.hdlUse = RecallMassMarch;

                var _shop = GDSKit.shop.GetInstance("mass_marchcallback");
                var _item = GDSKit.item.GetInstance("mass_marchcallback");
                var count = App.ProxyMgr.PlayerItemProxy.GetItemCount("mass_marchcallback");
                View.Init(count, _shop, _item, DI18n.T("dialog.mass_march_recall.item_use"), DI18n.T("button.recall"), DI18n.T("button.buy_and_recall"));
            }
            else
            {
                View.hdlUse = RecallMarch;

                var _shop = GDSKit.shop.GetInstance("marchcallback");
                var _item = GDSKit.item.GetInstance("marchcallback");
                var count = App.ProxyMgr.PlayerItemProxy.GetItemCount("marchcallback");
                View.Init(count, _shop, _item, DI18n.T("dialog.march_recall.item_use"), DI18n.T("button.recall"), DI18n.T("button.buy_and_recall"));
            }

            return;
        }

        // rebuild secondary city
        if (param is int)
        {
            mOutCityIndex = (int)param;
            View.hdlUse = RebuildOutCity;

            var _shop = GDSKit.shop.GetInstance("rebuild_secondary_city");
            var _item = GDSKit.item.GetInstance("rebuild_secondary_city");
            var count = App.ProxyMgr.PlayerItemProxy.GetItemCount("rebuild_secondary_city");
            
            View.Init(count, _shop, _item, DI18n.T("popup.rebuild_secondary_city.step_1"), DI18n.T("button.use"), DI18n.T("button.buy_and_use"));

            return;
        }

        if (param is string)
        {
            // No item is involved here: the price comes from the auto_build_need_gold parameter
            // via int.Parse, which throws if that value is not an integer.
            View.InitNoItemBuy("item_rebuild_secondary_city", DI18n.T("button.auto_build.name"), DI18n.T("dialog.auto_build.desc"), int.Parse(GDSKit.parameter.GetInstance("auto_build_need_gold").parameter_value), DI18n.T("button.auto_build.start"));

            // The buy-and-use flag is ignored. Either button sends RqBuyAutobuilding for the
            // current city and closes the dialog from the first callback passed to SendProto.
            View.hdlUse = obj =>
            {

                var rq = RequestVO.Create<RqBuyAutobuilding>();
                rq.cityId = App.ProxyMgr.CityProxy.city.id;
                App.SocketMgr.SendProto(common.RequestId.H_BUY_AUTOBUILDING, rq.rqData.seqNum, rq, true,
                    () =>
                    {
                        App.GUIMgr.CloseDialog(GUIDialogId.ItemConsumeDialog, ignoreOption: GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                    },
                    null
                );
            };

        }

    }

    void RebuildOutCity(bool isBuyAndUse)
    {
        // The dialog is closed first, so the gold shortage screen or the follow-up confirmation
        // opens while this dialog is already closing.
        App.GUIMgr.CloseDialog(GUIDialogId.ItemConsumeDialog, ignoreOption: GUIMgr.GUIDialogWaitOption.IfFailIgnore);

        if (isBuyAndUse)
        {
            var _shop = GDSKit.shop.GetInstance("rebuild_secondary_city");
            // The price is the lower of off and default price; e.g. off 80 and default 100 give
            // 80. With less gold than that, only the gold shortage screen opens.
            int get = _shop.off_price < _shop.default_price ? _shop.off_price : _shop.default_price;
            if (App.ProxyMgr.PlayerProxy.player.gold < (ulong)get)
            {
                App.GUIMgr.OpenGoldNotEnough();
                return;
            }
        }

        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, System.Action>(
            DI18n.T("popup.rebuild_secondary_city.step_2"),
            () =>
            {
                // The rebuilt city switches type: economy becomes military, and any other type,
                // including none, becomes economy.
                SatelliteCityType targetCityType = SatelliteCityType.CITY_TYPE_NONE;
                SatelliteCityType ty = App.ProxyMgr.OuterCityProxy.GetCityType(mOutCityIndex);
                if (ty == SatelliteCityType.CITY_TYPE_ECONOMY)
                {
                    targetCityType = SatelliteCityType.CITY_TYPE_MILITARY;
                }
                else
                {
                    targetCityType = SatelliteCityType.CITY_TYPE_ECONOMY;
                }

                // Inside the outer city scene the rebuild runs under a cloud mask. The request
                // goes out once the cover finishes, and the second callback given to
                // DoRebuildOuterCity posts CityViewUncoverCloud, the registered uncover event. The
                // building HUD refreshes when uncovering starts.
                if (App.SceneMgr.IsInOuterCityScene)
                {
                    var arg = new CloudMaskArg();
                    arg.onFinishCover = () =>
                    {
                        ItemUseFunc.DoRebuildOuterCity(mOutCityIndex, targetCityType, isBuyAndUse, () =>
                        {
                            //ignore, wait for upate
                        }, () =>
                        {
                            App.EventMgr.Post(EventId.CityViewUncoverCloud, null);
                        });
                    };
                    arg.onStartUncover = () =>
                    {
                        App.EventMgr.Post(EventId.UpdateOutCityBuildingHUD, null);
                    };
                    arg.uncoverEventIds.Add(EventId.CityViewUncoverCloud);
                    // Uncovering also requires the player to still be in the outer city scene.
                    arg.uncoverPredicate = obj => App.SceneMgr.IsInOuterCityScene;

                    App.EventMgr.Post(EventId.StartGlobalCloudMask, arg);
                }
                else
                {
                    ItemUseFunc.DoRebuildOuterCity(mOutCityIndex, targetCityType, isBuyAndUse, null, null);
                }
            }
        ), null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
    }

    private void relocate(bool isBuyAndUse)
    {
        string info = string.Empty;
        // CanDoRelocate fills info with a text key, which is translated for the confirmation shown
        // on failure.
        if (GameUtils.CanDoRelocate(mCoord, out info) == false)
        {
            App.GUIMgr.OpenConfirmation(DI18n.T(info), null);
        }
        else
        {
            SocketMgr.SuccessCallback sc
            = delegate
            {
                // The success callback plays the relocation effect only when a map view exists.
                if (null != MapView.Current)
                {
                    App.TaskMgr.Exec(MapView.Current.RelocateEffectCor(mCoord));

                    MapTileVO vo = App.ProxyMgr.MapProxy.GetTile(mCoord);
                    // The first relocation onto a level 1 tile sets a one-time PlayerPrefs flag
                    // and calls IsShouldPopComment.
                    if (vo.level == 1 && !PlayerPrefs.HasKey("HasMoveCityMiddleArea"))
                    {
                        PlayerPrefs.SetInt("HasMoveCityMiddleArea", 1);
                        App.GUIMgr.IsShouldPopComment();
                    }
                }
            };

            SocketMgr.FailCallbak fc
            = delegate
            {
            };
            System.Action doCity =
            delegate
            {
                ItemUseFunc.DoRelocateCity(Convert.ToUInt32(mCoord.x), Convert.ToUInt32(mCoord.y), isBuyAndUse, sc, fc);
            };
            // The gold-spending call goes through TriggerSingleClick with SpendGold instead of
            // running directly.
            App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.SpendGold, doCity);
        }

        // Runs after both branches and closes without animation or close callback.
        App.GUIMgr.CloseDialog(new GUIMgr.GUIDialogCloseRequest()
        {
            dialogId = GUIDialogId.ItemConsumeDialog,
            ignoreCloseCallback = true,
            playAnim = false
        });
    }

	//临时方法
	void RecallMarch(bool isBuyAndUse)
	{
        // Needs a recallable march and a team found by its id; otherwise it returns and the dialog
        // stays open.
        if (mMarchvo == null) { return; }

        if (mMarchvo.CanRecallWithBreak())
        {
            MarchTeam marchteam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(mMarchvo.MarchInfo.marchTeamId);

            if (marchteam == null) { return; }

            Action doCallBack = delegate
            {
                {
                    ItemUseFunc.DoCallBackMarchTeam(marchteam.marchTeamId, isBuyAndUse);
                }
            };
            App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.SpendGold, doCallBack);

            App.GUIMgr.CloseDialog(GUIDialogId.ItemConsumeDialog, ignoreOption: GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        }
	}

    /// <summary>
    /// Same steps as RecallMarch except that the recall goes through DoCallBackMassMarchTeam.
    /// </summary>
    void RecallMassMarch(bool isBuyAndUse)
    {
        if (mMarchvo == null) { return; }

        if (mMarchvo.CanRecallWithBreak())
        {
            MarchTeam marchteam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(mMarchvo.MarchInfo.marchTeamId);

            if (marchteam == null) { return; }

            Action doCallBack = delegate
            {
                {
                    ItemUseFunc.DoCallBackMassMarchTeam(marchteam.marchTeamId, isBuyAndUse);
                }
            };
            App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.SpendGold, doCallBack);

            App.GUIMgr.CloseDialog(GUIDialogId.ItemConsumeDialog, ignoreOption: GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        }

    }
}
