/*
 * Turns a player's request to use an inventory item into a call on App.ProxyMgr.PlayerItemProxy.
 * Each entry point fills a protobuf argument object, often with the current city id, a target
 * coordinate, a march team id or a player id. It serializes that object into a MemoryStream and
 * passes the bytes, the item name and a count to UseItem, or to BuyAndUseItem when isBuyAndUse is
 * set. Several entry points first run checks against other proxies (alliance, protection time,
 * marches, map tile, treasure limit). If a check fails they stop with a confirmation dialog, or
 * they ask for a second confirmation before sending. Success callbacks fill localization
 * dictionaries, usually from parameter_1 or parameter_2 multiplied by the count, and then show a
 * toaster or move the map to the city; GetItemName separately maps an ItemType to display text.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;



using ProtoBuf;

using UnityEngine;


using proto_structs;

#endregion

public static class ItemUseFunc
{
    public const string SilverSpriteName = "item_less_silver";
    public const string FoodSpriteName = "item_less_food";
    public const string WoodSpriteName = "item_less_wood";
    public const string GeneralExpSpriteName = "item_exp_general";
    public const string PlayerExpSpriteName = "item_exp_player";
    public const string GoldSpriteName = "item_gold";
    public const string GloryIconName = "general_exploit";
    public const string VIPIconName = "general_exp";
    public const string AllianceContributionName = "item_alliance_contribution";
    public const string ArenaScoreName = "item_arena_token";
    
    /// <summary>
    /// The high 16 bits of a troop item's parameter_1 hold the troop type. The unchecked cast is
    /// needed because 0xFFFF0000 is above int.MaxValue.
    /// </summary>
    private const int TroopItemTypeMask = unchecked((int)0xFFFF0000); //兵种类型掩码
    /// <summary>
    /// The low 16 bits hold the troop level. For example, parameter_1 = 0x00020003 gives type value
    /// 2 and level 3 in OnUseTroopItemSuccess.
    /// </summary>
    private const int TroopItemLevelMask = 0x0000FFFF; //兵种等级掩码
    
    /// <summary>
    /// These strings are item identifiers passed as the itemName argument to UseItem or
    /// BuyAndUseItem by the methods below.
    /// </summary>
    public const string RecallMarchItem = "marchcallback";
    public const string RecallMassMarchItem = "mass_marchcallback";
    public const string AllianceContributionItem = "contribution";
    public const string ReBuildOutCityItem = "rebuild_secondary_city";
	public const string RELOCATE_CITY_ITEM = "advancedmovecity"; //高级迁城
    public const string RANDOM_RELOCATE_CITY_ITEM = "randommovecity"; //随机迁城
    public const string ALLIANCE_MOVECITY_ITEM = "alliance_movecity"; //联盟迁城王座
    //资源类
    private static Dictionary<int, string> ItemResourceName = new Dictionary<int, string>
    {
        { Convert.ToInt32(proto_structs.ResourceType.RES_FOOD), "food" },
        { Convert.ToInt32(proto_structs.ResourceType.RES_GOLD), "gold" },
        { Convert.ToInt32(proto_structs.ResourceType.RES_WOOD), "wood" },
        { Convert.ToInt32(proto_structs.ResourceType.RES_SILVER), "silver" },
    };

    /// <summary>
    /// Sends the rebuild_secondary_city item with count 1. The payload names the current city, the
    /// satellite slot index and the new satellite city type; sc and fc are passed through
    /// unchanged.
    /// </summary>
    public static void DoRebuildOuterCity(int outerCityIndex, SatelliteCityType targetType, bool isBuyAndUse, SocketMgr.SuccessCallback sc, SocketMgr.FailCallbak fc)
    {
        var args = new RebuildSatelliteCityItemArgs();
        args.cityId = App.ProxyMgr.CityProxy.city.id;
        args.satelliteCityPos = outerCityIndex;
        args.satelliteCityType = targetType;
        // ToArray is read while the stream is still open. The byte copy it returns outlives the
        // using block.
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, args);
            if (isBuyAndUse)
            {
                App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(ReBuildOutCityItem, 1, stream.ToArray(), sc, fc);
            }
            else
            {
                App.ProxyMgr.PlayerItemProxy.UseItem(ReBuildOutCityItem, 1, stream.ToArray(), sc, fc);
            }
        }
    }

    /// <summary>
    /// 点击军港等级迁城道具
    /// </summary>
    public static void DoRelocateCity(uint x, uint y, bool isBuyAndUse,SocketMgr.SuccessCallback sc,SocketMgr.FailCallbak fc)
    {
        // This payload carries the current city id and the target map coordinate chosen by the
        // caller. No range check on x or y is done here.
        RelocateItemArgs args = new RelocateItemArgs();//迁城命令参数类型
        //添加迁城命令参数
        args.cityId = App.ProxyMgr.CityProxy.city.id;
        args.x = x;
        args.y = y;
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, args);
            if (isBuyAndUse)
            {
                App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(RELOCATE_CITY_ITEM, 1, stream.ToArray(), sc, fc);
            }
            else
            {
                App.ProxyMgr.PlayerItemProxy.UseItem(RELOCATE_CITY_ITEM, 1, stream.ToArray(), sc, fc);
            }
        }
    }

    /// <summary>
    /// Private sender for the random relocation item. It always uses UseItem with count 1, so this
    /// path never buys the item.
    /// </summary>
    private static void doRandomRelocateCity(SocketMgr.SuccessCallback sc, SocketMgr.FailCallbak fc)
    {
        RandomLocateItemArgs ta_1 = new RandomLocateItemArgs();//迁城命令参数类型
        //添加迁城命令参数
        ta_1.cityId = App.ProxyMgr.CityProxy.city.id;
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize<RandomLocateItemArgs>(stream, ta_1);
            App.ProxyMgr.PlayerItemProxy.UseItem(RANDOM_RELOCATE_CITY_ITEM, 1, stream.ToArray(), sc, fc);
        }
    }
    
    /// <summary>
    /// Entry point for random relocation. It checks eligibility, builds the success handler, and,
    /// if the city still has protection, asks for a second confirmation before anything is sent.
    /// </summary>
    public static void DoRandomRelocateCity(SocketMgr.SuccessCallback scb)
    {

            string prompt = string.Empty;
            // On failure, CanDoRandomRelocate fills prompt with a localization key. That key is
            // translated and shown, and the method ends without sending anything.
            if (!GameUtils.CanDoRandomRelocate(out prompt))
        {
            App.GUIMgr.OpenConfirmation(DI18n.T(prompt), null);
        }
        else
        {
            // The caller's callback runs first. After that, the city coordinate is read when the
            // callback runs, not when the request was made, and the camera moves there.
            SocketMgr.SuccessCallback successCallback = () =>
            {

                if (scb != null)
                {
                    scb();
                }
                Coord cityCoord = App.ProxyMgr.CityProxy.city.Coord();
                var dict = new Dictionary<string,object>();
                var itemCfg = GDSKit.item.GetInstance(ItemUseFunc.RANDOM_RELOCATE_CITY_ITEM);
                if (itemCfg != null)
                {
                    dict.Add("item_name", ItemVO.getName(itemCfg));
                }
                // The toaster text is built before the camera move starts. The MoveTo completion
                // handler only plays the relocation effect coroutine and shows the text.
                var toasterCon = DI18n.T("toaster.item_randommovecity_used", dict);
                App.ProxyMgr.MapProxy.MoveTo(cityCoord, () => 
                {   
                    App.TaskMgr.Exec(MapView.Current.RelocateEffectCor(cityCoord));
                    App.GUIMgr.ShowTextToaster(toasterCon);
                });
            };

            // The failure handler is an empty lambda and does nothing.
            SocketMgr.FailCallbak fc = () =>
            {

            };
            // While protection remains, a DoubleConfirm dialog warns that it will be cancelled.
            // The item is sent only from that dialog's confirm action; WaitForEndOfQueue defers
            // the dialog behind others already queued.
            if (App.ProxyMgr.CityProxy.DefenseRemain())
            {
                Tupple<string, System.Action> tul1 = new Tupple<string, System.Action>(DI18n.T("popup.protection_will_be_cancelled_when_random_teleport_in_deceleration_area"), () =>
                {
                    doRandomRelocateCity(successCallback, fc);
                });
               App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,tul1,null,null, GUIMgr.GUIDialogWaitOption.WaitForEndOfQueue);
            }
            else
            {
                // With no protection left, the request is sent at once without a dialog.
                doRandomRelocateCity(successCallback, fc);
            }
        }
    }

    /// <summary>
    /// Entry point for the alliance relocation item. A player outside an alliance is stopped here.
    /// Otherwise a dialog picks a player id and OnAllianceMoveCityBegin sends it.
    /// </summary>
    public static void DoBeginAllianceMoveCity(SocketMgr.SuccessCallback scb)
    {
        if (!App.ProxyMgr.AllianceProxy.HasAlliance())
		{
			// canJoinAllianceAt is compared with the current server time. While it has not yet
			// passed, the player gets only the error dialog.
			ulong currT = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
			ulong uT = (ulong)App.ProxyMgr.PlayerProxy.player.canJoinAllianceAt;
			if (currT <= uT)
			{
				// player quited alliance leass than 24h, he cannot join or create alliance anymore
				string di18nMsg = DI18n.T("errors.not_in_alliance.cannot_use_item");
				App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, di18nMsg);
				return;
			}
            else
            {
                // Once the join restriction has passed, the error dialog is shown only if
                // checkAllianceGuideWhenMoveCityFail reports that no alliance guide was started.
                // Both branches return without sending.
                bool isHadAllianceGide = App.ProxyMgr.AllianceProxy.checkAllianceGuideWhenMoveCityFail();
                if (!isHadAllianceGide)
                {
                    string di18nMsg = DI18n.T("errors.not_in_alliance.cannot_use_item");
                    App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, di18nMsg);
                }
            }
			
            return;
        }
        SocketMgr.SuccessCallback sc = () =>
        {
            // Unlike the random relocation handler, the city coordinate is read before the
            // caller's callback runs.
            Coord cityCoord = App.ProxyMgr.CityProxy.city.Coord();
            if (scb != null)
            {
                scb();
            }
            App.ProxyMgr.MapProxy.MoveTo(cityCoord, () => 
            {   
                             
                App.TaskMgr.Exec(MapView.Current.RelocateEffectCor(cityCoord));
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.alliance_movecity"));

            });
        };

        SocketMgr.FailCallbak fc = () =>
        {

        };
        // The dialog calls this with the chosen player id. Only then is the request built, with
        // the sc and fc created above.
        Action<string> onConfirm = (player_id) => 
        {
            OnAllianceMoveCityBegin(player_id, sc, fc);
        };
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceMoveCityDialog, onConfirm);
    }

    /// <summary>
    /// Wraps the chosen player id in AllianceMoveCityItemArgs and uses one alliance_movecity item.
    /// There is no buy-and-use path.
    /// </summary>
    private static void OnAllianceMoveCityBegin(string player_id, SocketMgr.SuccessCallback sc, SocketMgr.FailCallbak fc)
    {
        proto_structs.AllianceMoveCityItemArgs args = new proto_structs.AllianceMoveCityItemArgs();
        args.playerId = player_id;

        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, args);
            App.ProxyMgr.PlayerItemProxy.UseItem(ALLIANCE_MOVECITY_ITEM, 1, ms.ToArray(), sc, fc);
        }
    }
    /// <summary>
    /// 点击保护罩
    /// </summary>
    /// <param name="itemName"></param>
    public static void DoUseDefenseItem(string itemName)
    {
        /*使用保护罩时的限制条件：
        1）如果玩家城市当前拥有保护罩时间，并且剩余时间大于或等于当前要使用的保护罩道具持续时间，那么无法使用
        2）玩家正在派出的行军，九种情况，无法使用
        3）玩家如果自己的城市周围10格以内，无法使用保护罩
        4）如果玩家有敌方对其城市的敌对行军，提示
        5）如果玩家城市当前拥有保护罩时间，并且剩余时间小于当前要使用的保护罩道具持续时间，提示将会取消此前的保护罩*/
        GDSKit.item proto = GDSKit.item.GetInstance(itemName);
        // The checks below run in order, and the first failing one shows a dialog and returns:
        // existing protection too long, an own attack march out, massing, a slowed-down tile, a
        // tile that forbids protection. Only after all of them pass are the hostile-march and
        // replacement prompts considered.
        string voItemName = ItemVO.getName(proto);

        // defenseUntil and the server time are both treated as seconds here. A result of zero or
        // less means no protection is active.
        long currTime = Convert.ToInt64(App.ProxyMgr.ApplicationProxy.CurrentServerTime);
        long cityDefenseLeftTime = (long)App.ProxyMgr.CityProxy.city.defenseUntil - currTime; //城市当前保护罩剩余时间:单位:秒
        //条件1
        if (cityDefenseLeftTime > 0 && cityDefenseLeftTime >= proto.parameter_1 / 1000)
        {
            // This runs when remaining protection is at least the item's duration, which is
            // parameter_1 / 1000 using integer division. For example, parameter_1 = 28800000 gives
            // 28800 s, so 30000 s left is rejected and 20000 s left falls through to the
            // replacement prompt.
            Dictionary<string,object> dict = new Dictionary<string,object>();
            dict.Add("item_name",voItemName);
            App.GUIMgr.OpenConfirmation(DI18n.T("popup.protection_rejection",dict), null);
            return;
        }

        //条件2 有任意八种行军情况无法使用
        foreach (KeyValuePair<string, MarchVO> pair in App.ProxyMgr.MarchProxy.Marches)
        {
            // Any march in a massing state blocks the item, whatever its type or status, and shows
            // the mass-specific message.
            MarchVO tmpVO = pair.Value;
            //集结队伍不能使用保护罩
            if(tmpVO.IsMassing())
            {
                Dictionary<string, object> dictTmp = new Dictionary<string, object>();
                dictTmp.Add("item_name", voItemName);
                App.GUIMgr.OpenConfirmation(DI18n.T("mass.participant.prompt.shield", dictTmp), null); 
                return;
            }

            // && binds tighter than ||, so this reads as (ATTACK_MARCH and PVP_MARCH) or
            // RES_ATTACK_MARCH. A RES_ATTACK_MARCH subtype counts whatever its marchType is.
            bool isAttackCityMarch = tmpVO.MarchInfo.marchType == MarchType.ATTACK_MARCH && tmpVO.MarchInfo.subMarchType == MarchSubType.PVP_MARCH || 
                tmpVO.MarchInfo.subMarchType == MarchSubType.RES_ATTACK_MARCH;
            // These six statuses count as a march that is currently out. A march in any other
            // status does not block the item.
            bool isCurrExitedMarch =
                    tmpVO.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING ||
                    tmpVO.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_BATTLE ||
                    tmpVO.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAITING ||
                    tmpVO.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP ||
                    tmpVO.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS ||
                    tmpVO.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_JOIN_MASS;
            // Both conditions must hold for the same march. The loop stops at the first such
            // march.
            if (isAttackCityMarch && isCurrExitedMarch)
            {
                Dictionary<string,object> dict = new Dictionary<string,object>();
                dict.Add("item_name",voItemName);
                App.GUIMgr.OpenConfirmation(DI18n.T("popup.cannot_use_protection",dict), null);
                return;
            }
        }
        //条件3 
        MapTileVO tile = App.ProxyMgr.MapProxy.GetTile((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);
        if (tile.IsSlowDown())
        {
            App.GUIMgr.OpenConfirmation(DI18n.T("popup.can_not_use_protection_item_in_deceleration_area"), null);
            return;
        }
        if (tile.NotAllowProtection())
        {
            App.GUIMgr.OpenConfirmation(DI18n.T("popup.can_not_use_protection_item_in_city_around"), null);
            return;
        }

        //条件4: 检查玩家是否有敌方对他城市的敌对行军
        bool isCurrCityAttackedTarget = false;
        // Only marches from AttackerMarches are scanned. The first one that IsHostileToCityMarch
        // reports sets the flag and ends the loop.
        foreach (KeyValuePair<string, MarchVO> pair in App.ProxyMgr.MarchProxy.AttackerMarches)
        {
            MarchVO tmpVO = pair.Value;
            if (tmpVO.IsHostileToCityMarch())
            {
                isCurrCityAttackedTarget = true;
                break;
            }
        }

        //如果是提示条件5，条件4相或结果为替代保护罩的提示
        bool yesSubstitute = false;
        // Condition 1 has already returned whenever remaining time is at least the item duration.
        // This test is therefore true whenever any protection remains.
        if (cityDefenseLeftTime > 0 && cityDefenseLeftTime < proto.parameter_1 / 1000)
            yesSubstitute = true;

        // This is the actual send, shared by all three outcomes below. It passes the current city
        // id and count 1, shows a toaster on success, and has no failure callback.
        Action yesAction = () =>
        {
            //创建DefenseItemArgs对象
            DefenseItemArgs ta_1 = new DefenseItemArgs();
            ta_1.cityId = App.ProxyMgr.CityProxy.city.id;
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize<DefenseItemArgs>(stream, ta_1);
                App.ProxyMgr.PlayerItemProxy.UseItem(itemName, 1, stream.ToArray(), () => 
                {
                    Dictionary<string,object> dict = new Dictionary<string,object>();
                    dict.Add("item_name",voItemName);
                    string toasterCon = DI18n.T("toaster.item_protection_used",dict);
                    App.GUIMgr.ShowTextToaster(toasterCon);
                },null);
            }
        };

        // The hostile-march prompt takes priority over the replacement prompt. Only one
        // DoubleConfirm dialog is shown, and both use the same yesAction.
        if (isCurrCityAttackedTarget)
        {
            Dictionary<string,object> dict = new Dictionary<string,object>();
            dict.Add("item_name",voItemName);
            //需要二次提示：使用保护罩会取消当前对玩家城市的敌意行军，是否使用道具
            Tupple<string, System.Action> tul1 = new Tupple<string, System.Action>(DI18n.T("popup.end_enemy_march",dict), yesAction);
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, tul1);
        }
        else if (yesSubstitute)
        {
            Dictionary<string,object> dict = new Dictionary<string,object>();
            dict.Add("item_name",voItemName);
            Tupple<string, System.Action> tul1 = new Tupple<string, System.Action>(DI18n.T("popup.item_proteciton.replace",dict), yesAction);
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, tul1);
        }
        else
        {
            // With no hostile march and no active protection, the item is used without any
            // confirmation.
            yesAction();
        }
    }

    /// <summary>
    /// Builds the resource toaster. The amount shown is parameter_2 times the count, so parameter_2
    /// = 1000 and itemCnt = 5 give 5000. The resource word comes from "common." plus the
    /// ItemResourceName entry for parameter_1.
    /// </summary>
    private static void OnUseResourceItemSuccess(GDSKit.item item, int itemCnt)
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("item_quantity", itemCnt);
        dic.Add("item_name", ItemVO.getName(item));
        dic.Add("parameter_2", item.parameter_2 * itemCnt);
        string resourceType = ItemResourceName[item.parameter_1];
        string lang = DI18n.T("common." + resourceType);
        dic.Add("resourceType", lang);
        string toasterStr = DI18n.T("toaster.item_resource.used", dic);
        App.GUIMgr.ShowTextToaster(toasterStr, -1f, false);
    }
    /// <summary>
    /// 资源加成道具使用服务器交互
    /// </summary>
    public static void UseResourceItem(GDSKit.item item, int itemCnt)
    {
        // The payload carries only the current city id, and itemCnt is sent as uint. The success
        // lambda captures item and itemCnt so the toaster repeats the requested quantity.
        string itemName = item.item_name;
        // 1 创建道具使用命令参数类型
        proto_structs.ResourceItemArgs itemArgs = new proto_structs.ResourceItemArgs();
        // 2.添加道具使用命令参数
        itemArgs.cityId = App.ProxyMgr.CityProxy.city.id;
        //3 创建道具参数数据流
        using (MemoryStream tp_tmp = new MemoryStream())
        {
            //4 将命令参数对象 写入 道具参数的数据流
            Serializer.Serialize(tp_tmp, itemArgs);
            App.ProxyMgr.PlayerItemProxy.UseItem(itemName, (uint)itemCnt, tp_tmp.ToArray(),
                () => { OnUseResourceItemSuccess(item, itemCnt); }, null);
        }
    }

    /// <summary>
    /// 武将通用经验道具成功后回调
    /// </summary>
    private static void OnUseGeneralExpItemSuccess(GDSKit.item item, int itemCnt)
    {
        // The experience shown is parameter_1 times the count. For example, 500 per item with 3
        // items gives 1500.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("item_quantity", itemCnt);
        dic.Add("item_name", ItemVO.getName(item));
        dic.Add("parameter_1", item.parameter_1 * itemCnt);
        string toasterStr = DI18n.T("toaster.item_generalexp.used", dic);
        App.GUIMgr.ShowTextToaster(toasterStr, -1f, false);
    }
    /// <summary>
    /// 武将经验道具使用服务器交互
    /// </summary>
    public static void UseGeneralExpItem(GDSKit.item item, int itemCnt)
    {
        // General experience items send a serialized EmptyItemArgs. The success toaster uses
        // OnUseGeneralExpItemSuccess and there is no failure callback.
        string itemName = item.item_name;
        //1创建EmptyItemArgs对象
        proto_structs.EmptyItemArgs tp_args = new proto_structs.EmptyItemArgs();
        //3创建道具参数数据流
        using (MemoryStream tp_tmp = new MemoryStream())
        {
            //4 将命令参数对象 写入 道具参数的数据流
            Serializer.Serialize(tp_tmp, tp_args);
            App.ProxyMgr.PlayerItemProxy.UseItem(itemName, (uint)itemCnt, tp_tmp.ToArray(),
                () => { OnUseGeneralExpItemSuccess(item, itemCnt); }, null);
        }
    }

    /// <summary>
    /// 使用buff道具
    /// </summary>
    /// <param name="item"></param>
    /// <param name="itemCnt"></param>
    public static void UseBuffItem(GDSKit.item item, int itemCnt)
    {
        //1创建EmptyItemArgs对象
        EmptyItemArgs tp_args = new EmptyItemArgs();
        //3 创建道具参数数据流
        using (MemoryStream tp_tmp = new MemoryStream())
        {
            //4 将命令参数对象 写入 道具参数的数据流
            Serializer.Serialize(tp_tmp, tp_args);
            // No callbacks are passed, so no toaster or other feedback comes from this method.
            App.ProxyMgr.PlayerItemProxy.UseItem(item.item_name, (uint)itemCnt, tp_tmp.ToArray());
        }
    }

    /// <summary>
    /// 使用武将通用成长点道具成功后回调
    /// </summary>
    private static void OnUseGeneralGrowthPointItemSuccess(GDSKit.item item, int itemCnt)
    {
        // Same pattern as the experience toaster, but with the growth point key. The value is
        // parameter_1 times the count.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("item_quantity", itemCnt);
        dic.Add("item_name", ItemVO.getName(item));
        dic.Add("parameter_1", item.parameter_1 * itemCnt);
        string toasterStr = DI18n.T("toaster.item_generalenhance.used", dic);
        App.GUIMgr.ShowTextToaster(toasterStr, -1f, false);
    }

    /// <summary>
    /// 使用武将通用成长点道具
    /// </summary>
    /// <param name="item"></param>
    /// <param name="itemCnt"></param>
    public static void UseGeneralGrowthPointItem(GDSKit.item item, int itemCnt)
    {
        // Only a success callback is passed here, unlike UseGeneralExpItem, which passes an
        // explicit null failure callback.
        string itemName = item.item_name;
        // 创建EmptyItemArgs对象
        proto_structs.EmptyItemArgs tp_args = new proto_structs.EmptyItemArgs();
        // 创建道具参数数据流
        using (MemoryStream tp_tmp = new MemoryStream())
        {
            // 将命令参数对象 写入 道具参数的数据流
            Serializer.Serialize(tp_tmp, tp_args);
            App.ProxyMgr.PlayerItemProxy.UseItem(itemName, (uint)itemCnt, tp_tmp.ToArray(),
                () => OnUseGeneralGrowthPointItemSuccess(item, itemCnt));
        }
    }

    /// <summary>
    /// 使用资源兵种道具
    /// </summary>
    public static void UseTroopItem(GDSKit.item item, int itemCnt)
    {
        //1.创建EmptyItemArgs对象
        EmptyItemArgs ta_args = new EmptyItemArgs();
        //2.创建EmptyItemArgs数据流
        using (MemoryStream ta_tmp = new MemoryStream())
        {
            //3.将ta_args 序列化到 数据流中
            Serializer.Serialize(ta_tmp, ta_args);
            //4.通过协议发送到服务器
            App.ProxyMgr.PlayerItemProxy.UseItem(item.item_name, (uint)itemCnt, ta_tmp.ToArray(),
                () => OnUseTroopItemSuccess(item, itemCnt));
        }
    }

    /// <summary>
    /// 使用资源兵种道具成功
    /// </summary>
    private static void OnUseTroopItemSuccess(GDSKit.item item, int itemCnt)
    {
        //得到兵种类型
        TroopProxy.TroopType troopType = (TroopProxy.TroopType)((item.parameter_1 & TroopItemTypeMask) >> 16);
        //兵种等级
        int troopLevel = item.parameter_1 & TroopItemLevelMask;
        //得到兵种名称
        //获得和lua 一致的兵种名称
        string typeName = troopType.ToString().ToLower();
        // typeName is the lowercase name of the TroopType enum member decoded from the high 16
        // bits. Together with the low 16 bit level, it is looked up for the localized troop name.
        string troopName = App.ProxyMgr.TroopProxy.GetDi18nTroopName(typeName, troopLevel);

        Dictionary<string, object> dic = new Dictionary<string, object>();
        // The number of troops shown is parameter_2 times the count used.
        dic.Add("num", item.parameter_2 * itemCnt);
        dic.Add("troop_name", troopName);
        string toasterStr = DI18n.T("toaster.item_troop.used", dic);
        App.GUIMgr.ShowTextToaster(toasterStr, -1f, false);
    }
    /// <summary>
    /// Recalls one march team with a single marchcallback item. No success handling or toaster is
    /// attached.
    /// </summary>
    public static void DoCallBackMarchTeam(string marchTeamId, bool isBuyAndUse)
    {
        RecallMarchItemArgs itemArgs = new RecallMarchItemArgs();
        itemArgs.marchTeamId = marchTeamId;
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, itemArgs);
            if (isBuyAndUse)
            {
                App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(RecallMarchItem, 1, stream.ToArray(), null);
            }
            else
            {
                App.ProxyMgr.PlayerItemProxy.UseItem(RecallMarchItem, 1, stream.ToArray(), null);
            }
        }
    }

    /// <summary>
    /// Same payload type as DoCallBackMarchTeam, but it uses the mass_marchcallback item for mass
    /// marches.
    /// </summary>
    public static void DoCallBackMassMarchTeam(string marchTeamId, bool isBuyAndUse)
    {
        RecallMarchItemArgs itemArgs = new RecallMarchItemArgs();
        itemArgs.marchTeamId = marchTeamId;
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, itemArgs);
            if (isBuyAndUse)
            {
                App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(RecallMassMarchItem, 1, stream.ToArray(), null);
            }
            else
            {
                App.ProxyMgr.PlayerItemProxy.UseItem(RecallMassMarchItem, 1, stream.ToArray(), null);
            }
        }
    }
    /// <summary>
    /// 使用宝箱类道具
    /// </summary>
    /// <param name="item"></param>
    public static void UseChestAndGiftItem(GDSKit.item item, int itemCnt)
    {
        // Chest and gift items send an EmptyItemArgs payload. The only success feedback is the
        // reward sound effect.
        string itemName = item.item_name;
        EmptyItemArgs args = new EmptyItemArgs();
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, args);
            App.ProxyMgr.PlayerItemProxy.UseItem(itemName, (uint)itemCnt, ms.ToArray(), () => {
                    App.SoundMgr.Play("se_other_reward");
            });
        }
    }

    /// <summary>
    /// Nothing is written to ms, so the payload passed is an empty byte array. BuyAndUseItem takes
    /// an int count, hence the cast from uint.
    /// </summary>
    private static void DoUseTreasureItem(string itemName, uint cnt, bool isBuyAndUse, SocketMgr.SuccessCallback scb, SocketMgr.FailCallbak fcb)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            if(isBuyAndUse)
                App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(itemName, (int)cnt, ms.ToArray(), scb, fcb);
            else
                App.ProxyMgr.PlayerItemProxy.UseItem(itemName, cnt, ms.ToArray(), scb, fcb);
        }
    }
    /// <summary>
    /// 使用聚宝盆道具
    /// </summary>
    public static void UseTreasureItem(string itemName, uint cnt)
    {
        // The treasure use limit is checked before the item config is read. When it is reached, a
        // popup is shown and nothing is sent.
        if (App.ProxyMgr.TreasureProxy.IsTreasureItemUseLimit())
        {
            App.GUIMgr.OpenConfirmation(DI18n.T("popup.treasure.limit"), null);
            return;
        }
            
        GDSKit.item item = GDSKit.item.GetInstance(itemName);
        // Utils.Assert compares the config's item_type with ITEM_TREASURE. The treasure path
        // always uses UseItem, never buy-and-use.
        Utils.Assert(item.item_type == (int)proto_structs.ItemType.ITEM_TREASURE, string.Format("Item : {0} is not treasure item type!!!", itemName));
        DoUseTreasureItem(itemName, cnt, false, () => 
        {
                // On success, the treasure dialog opens with the item name. The failure lambda
                // below does nothing.
                App.GUIMgr.OpenDialog(GUIDialogId.TreasureItemDilog, itemName);
        }, () => 
        { 

        });
    }
    /// <summary>
    /// 使用荣耀道具
    /// </summary>
    public static void UseGloryItem(GDSKit.item item, uint cnt, bool isBuyAndUse = false)
    {
        // Glory items are checked against ITEM_GLORY. The toaster values are passed as strings,
        // and the item name comes from the "item.<name>.name" key instead of ItemVO.getName.
        Utils.Assert(item.item_type == (int)proto_structs.ItemType.ITEM_GLORY, string.Format("item : {0} is not glory item!!!", item.item_name));
        DoUseGloryItem(item.item_name, cnt, isBuyAndUse, () => 
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("item_quantity", cnt.ToString());
            dic.Add("item_name", DI18n.T("item." + item.item_name + ".name"));
            // parameter_1 times the count is the glory amount shown. For example, 100 with cnt 3
            // gives "300".
            dic.Add("parameter_1", (item.parameter_1 * (int)cnt).ToString());
            string toasterStr = DI18n.T("toaster.item_glory.used", dic);
            App.GUIMgr.ShowTextToaster(toasterStr, -1f, false);
        });
    }
    /// <summary>
    /// Like DoUseTreasureItem, it sends an empty byte array and routes to UseItem or BuyAndUseItem
    /// depending on isBuyAndUse.
    /// </summary>
    private static void DoUseGloryItem(string itemName, uint cnt, bool isBuyAndUse, SocketMgr.SuccessCallback scb = null, SocketMgr.FailCallbak fcb = null)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            if (!isBuyAndUse)
                App.ProxyMgr.PlayerItemProxy.UseItem(itemName, cnt, ms.ToArray(), scb, fcb);
            else
                App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(itemName, (int)cnt, ms.ToArray(), scb, fcb);
        }
    }

    /// <summary>
    /// Here the caller builds the CityEnduranceItemArgs. This method only serializes them and
    /// chooses between UseItem and BuyAndUseItem.
    /// </summary>
    public static void DoUseCityDefenseItem(string itemName, uint cnt, bool isBuyAndUse, CityEnduranceItemArgs args, SocketMgr.SuccessCallback scb = null, SocketMgr.FailCallbak fcb = null)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, args);
            if(isBuyAndUse)
                App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(itemName, (int)cnt, ms.ToArray(), scb, fcb);
            else
                App.ProxyMgr.PlayerItemProxy.UseItem(itemName, cnt, ms.ToArray(), scb, fcb);
        }
    }

    /// <summary>
    /// Sends an EmptyItemArgs payload. Only the optional success callback is forwarded.
    /// </summary>
    public static void UseluckyStone(string itemName, uint cnt, SocketMgr.SuccessCallback scb = null)
    {
        EmptyItemArgs args = new EmptyItemArgs();
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, args);
            App.ProxyMgr.PlayerItemProxy.UseItem(itemName, cnt, ms.ToArray(), scb);
        }
    }

    /// <summary>
    /// The stamina toaster shows parameter_1 times the count as the gained value.
    /// </summary>
    public static void UseStaminaItem(GDSKit.item item, int itemCnt)
    {
        string itemName = item.item_name;
        EmptyItemArgs args = new EmptyItemArgs();
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, args);
            App.ProxyMgr.PlayerItemProxy.UseItem(itemName, (uint)itemCnt, ms.ToArray(), () => {
                //直接弹Toaster
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("item_quantity", itemCnt);
                dic.Add("item_name", ItemVO.getName(item));
                dic.Add("value", item.parameter_1 * itemCnt);
                string toasterStr = DI18n.T("toaster.item_stamina_used", dic);
                App.GUIMgr.ShowTextToaster(toasterStr, -1f, false);
            });
        }
    }


    /// <summary>
    /// 使用外观卡
    /// </summary>
    public static void UseSkinItem(GDSKit.item item, int itemCnt, bool isBuyAndUse = false, SocketMgr.SuccessCallback scb = null)
    {
        // Skin items send a CityEnduranceItemArgs that carries the current city id. On success,
        // the toaster is shown before the caller's optional callback runs on either path.
        using (MemoryStream st = new MemoryStream())
        {
            CityEnduranceItemArgs args = new CityEnduranceItemArgs();
            args.cityId = App.ProxyMgr.CityProxy.city.id;
            Serializer.Serialize(st, args);
            if(isBuyAndUse)
                App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(item.item_name, itemCnt, st.ToArray(), () => 
                {
                    OnUseSkinItemSuccess(item, itemCnt);
                    if (scb != null)
                        scb();
                });
            else
                App.ProxyMgr.PlayerItemProxy.UseItem(item.item_name, (uint)itemCnt, st.ToArray(), () => {
                    OnUseSkinItemSuccess(item, itemCnt);
                    if (scb != null)
                        scb();
                }, null);
        }
    }

    private static void OnUseSkinItemSuccess(GDSKit.item item, int itemCnt)
    {
        // The owned skin is looked up by skin_id equal to parameter_1. If no match is found, no
        // toaster is shown.
        SkinItemVO skinItem = App.ProxyMgr.CityProxy.current_castle_skin_list_.Find(x => x.skin.skin_id == item.parameter_1);
        if (skinItem != null)
        {
            string time = DI18n.T("dialog.permanent");

            // Temporary skins show the time left until EndTime, formatted as hours, minutes and
            // seconds. Any other type keeps the "permanent" label.
            if(skinItem.type == CastleSkinType.Temporary)
            {
                //限时皮肤显示剩余时间
                int duration = (int)App.ProxyMgr.ApplicationProxy.RemainTime((ulong)skinItem.proto.EndTime);

                time = TimeFormatter.FormatH2M2S2Trim(duration);
            }

            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("skin_name", DI18n.T("dialog." + item.item_name));
            dic.Add("time", time);
            string toasterStr = DI18n.T("toaster.skin.use_ticket", dic);
            App.GUIMgr.ShowTextToaster(toasterStr);
        }
    }
    #region Utils
    /// <summary>
    /// Returns localized display text for a drop or reward type. name is read only by the types
    /// keyed by a specific entry; an unhandled type logs an error and returns string.Empty.
    /// </summary>
    public static string GetItemName(proto_structs.ItemType type, string name = "")
    {
        string itemName = string.Empty;
        switch (type)
        {
            case proto_structs.ItemType.ITEM_NORMAL:
                GDSKit.item gdsItem = GDSKit.item.GetInstance(name);
                itemName = DI18n.T("item." + name + ".name");
                break;
            case proto_structs.ItemType.ITEM_GENERAL:
                // General names are lowercased before being built into the localization key.
                itemName = DI18n.T("general." + name.ToLower() + ".name");
                break;
            case proto_structs.ItemType.ITEM_GENERAL_FRAGMENTS:
                // A general fragment is resolved through its matching general, and the fragment
                // text is built from that general's name.
                GDSKit.general_fragment_state fstate = GDSKit.general_fragment_state.GetInstance(name);
                GDSKit.general_stats proto = GDSKit.general_stats.GetInstance(fstate.fragment_matching_general);
                itemName = DropItemVO.GetFragmentText(proto.general_name);
                break;
            case proto_structs.ItemType.ITEM_FOOD:
                itemName = DI18n.T("common.food");
                break;
            case proto_structs.ItemType.ITEM_WOOD:
                itemName = DI18n.T("common.wood");
                break;
            case proto_structs.ItemType.ITEM_SILVER:
                itemName = DI18n.T("common.silver");
                break;
            case proto_structs.ItemType.ITEM_GOLD:
                itemName = DI18n.T("common.gold");
                break;
            case proto_structs.ItemType.ITEM_GENERAL_EXP:
                itemName = DI18n.T("common.general_exp");
                break;
            case proto_structs.ItemType.ITEM_GENERAL_EXPLOIT:
                itemName = DI18n.T("common.honor");
                break;
            case proto_structs.ItemType.ITEM_GENERAL_GROWTH_POINT:
                itemName = DI18n.T("common.general_enhance_value");
                break;
            case proto_structs.ItemType.ITEM_VIP_EXP:
                itemName = DI18n.T("common.vip_exp");
                break;
            case proto_structs.ItemType.ITEM_ALLIANCE_CONTRIBUTION:
                itemName = DI18n.T("alliance.fund");
                break;
            case proto_structs.ItemType.ITEM_ARENA_SCORE:
                itemName = DI18n.T("arena_token");
                break;
            case proto_structs.ItemType.ITEM_TREASURE:
                itemName = DI18n.T("item." + name + ".name");
                break;
            case proto_structs.ItemType.ITEM_EQUIPMENT:
                GDSKit.equipment_list equipInfo = GDSKit.equipment_list.GetInstance(name);
                // The equipment's name is derived from its quality and slot, not from name itself.
                itemName = EquipmentProxy.GetEquipmentName(equipInfo.equipment_quality, (EquipmentPostion)equipInfo.equipment_part);
                break;
            case proto_structs.ItemType.ITEM_EQUIPMENT_FRAGMENT:
                // A fragment is resolved to its corresponding equipment first. Its quality and
                // slot then give the fragment name.
                GDSKit.equipment_list_fragment equipFragmentInfo = GDSKit.equipment_list_fragment.GetInstance(name);
                GDSKit.equipment_list equipEquipInfo = GDSKit.equipment_list.GetInstance(equipFragmentInfo.equipment_fragment_corresponding_equipment_name);
                itemName = EquipmentProxy.GetEquipmentFragmentName(equipEquipInfo.equipment_quality, (EquipmentPostion)equipEquipInfo.equipment_part);
                break;
            // Glory shares the "common.honor" text with ITEM_GENERAL_EXPLOIT.
            case proto_structs.ItemType.ITEM_GLORY:
                itemName = DI18n.T("common.honor");
                break;
            default:
                DebugLogger.LogError("未处理过的新的道具类型" + type.ToString(), DebuggerType.Common);
                break;
        }
        return itemName;
    }
    #endregion
}
