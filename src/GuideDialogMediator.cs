/*
 * Wires the guide dialog's button clicks to guide launches. On register it gives the view its
 * click handler, and on each open it has the view build the menu. A click first checks the
 * function_unlock requirements named by the item: player level, then stage level. If either check
 * fails, a toaster is shown and the dialog stays open. Otherwise the dialog closes and the item's
 * key is parsed into a TriggerFTE value. The switch then starts that guide, with extra gates only
 * for the research and player-exp entries.
 */
using System;
using System.Collections.Generic;

public class GuideDialogMediator : Mediator<GuideDialog> {
    public GuideDialogMediator() : base()
    {
    }


    public override void OnRegister()
    {
		base.OnRegister();
        // This must be stored before OnOpen runs Init, which copies the delegate into every
        // second- and third-level item it creates. Items built while it was null keep null, and
        // their Go buttons then do nothing.
        View.onButtonClickHandler = OnBtnGuideClick;
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        // Init runs on every open, so the menu is built from the config each time the dialog
        // opens.
        View.Init();
    }

    /// <summary>
    /// key is the clicked item's guide_book_name and unlockInfo is its
    /// guide_book_function_unlock_name. A null or empty unlockInfo skips both requirement checks
    /// below.
    /// </summary>
    public void OnBtnGuideClick(string key, string unlockInfo)
    {
        // 检查unlockInfo是否需要解锁
        if(!string.IsNullOrEmpty(unlockInfo))
        {
            // The function_unlock row named by unlockInfo is fetched once for each requirement. A
            // player_level of 0 means there is no player-level requirement.
            int functionunlock_level = GDSKit.function_unlock.GetInstance(unlockInfo).player_level;
            if (functionunlock_level != 0)
            {
                long level = App.ProxyMgr.PlayerProxy.player.level;
                // Example: a player_level of 10 and a player at level 8 shows the lock toaster
                // with 10 filled in and returns, so no guide starts. At level 10 the check passes.
                if (level < functionunlock_level)
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("function_unlock_level", functionunlock_level);
                    // function_unlock_level is the argument name given to DI18n.T here, while the
                    // stage lock below uses unlock_game_level.
                    App.GUIMgr.ShowTextToaster(DI18n.T("toaster.guide_book.lock", args), -1, false);
                    // Returning here also skips the stage check, so only the first unmet
                    // requirement is reported, and the dialog is not closed.
                    return;
                }
            }

            // A game_level of 0 likewise means there is no stage requirement. This check is
            // reached only after the player-level check has passed.
            int functionunlock_game_level = GDSKit.function_unlock.GetInstance(unlockInfo).game_level;
            if(functionunlock_game_level != 0)
            {
                // One is subtracted from the value returned by GetCurrectMissionLevel before
                // comparing. Example: it returns 6, so level is 5, a game_level of 6 is locked and
                // 5 or lower passes.
                int level = App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel() - 1;
                if (level < functionunlock_game_level)
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("unlock_game_level", functionunlock_game_level);
                    App.GUIMgr.ShowTextToaster(DI18n.T("toaster.guide_book_game_level.lock", args), -1, false);
                    // As with the player-level lock, the dialog stays open and the switch below is
                    // never reached.
                    return;
                }
            }
        }

        // The dialog closes before the key is dispatched, so it is gone even when a case below
        // only shows a lock toaster or the key matches no case. Enum.TryParse here is
        // case-sensitive and also accepts numeric strings, which map to the enum value with that
        // number. A failed parse yields NONE, which has no case and falls to default.
        View.CloseSelf();

        // Keys are matched against the TriggerFTE names. Every unlock check for a key must sit
        // above this point or inside its own case.
        switch (Enum.TryParse(key, out TriggerFTE fte) ? fte : TriggerFTE.NONE)
        {
            // 增强_强化武将
            case TriggerFTE.strengthenGeneral:
                {
                    // Most cases pass the value they matched straight to
                    // StartTriggerFTEWithoutCheck with no condition of their own. Only the two
                    // research cases and desirePlayerExp test anything here.
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.strengthenGeneral);
                }
                break;


            // 增强_强化装备
            case TriggerFTE.strengthenEquipment:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.strengthenEquipment);
                }
                break;

            // 增强_研究科技
            case TriggerFTE.strengthenResearchTechnology:
                {
                    // The research gate is read from ResearchProxy at click time, not from the
                    // function_unlock table. When it fails, the toaster has no arguments and
                    // appears after the dialog has already closed.
                    if(App.ProxyMgr.ResearchProxy.HasUnlock) 
                    {
                        FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.strengthenResearchTechnology);
                    }
                    else 
                    {
                        App.GUIMgr.ShowTextToaster(DI18n.T("toaster.guide_book_research.lock"), -1, false);        
                    }
                }
                break;

            // 增强_训练士兵
            case TriggerFTE.strengthenTroopTranning:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.strengthenTroopTranning);
                }
                break;

            // 增强_军衔
            case TriggerFTE.strengthenGlory:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.strengthenGlory);
                }
                break;

            // 发展_升级建筑
            case TriggerFTE.developBuilding:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.developBuilding);
                }
                break;

            // 发展_建设产业
            case TriggerFTE.developSecondary:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.developSecondary);
                }
                break;

            // 发展_研究科技
            case TriggerFTE.developTechnologyResource:
                {
                    // Same research gate and toaster as strengthenResearchTechnology, applied to
                    // the develop-menu research entry.
                    if(App.ProxyMgr.ResearchProxy.HasUnlock)
                    {
                        FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.developTechnologyResource);
                    }
                    else
                    {
                        App.GUIMgr.ShowTextToaster(DI18n.T("toaster.guide_book_research.lock"), -1, false);        
                    }
                }
                break;

            // 发展_幸福联盟
            case TriggerFTE.developAlliance:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.developAlliance);
                }
                break;

            //发展_攻略关卡
            case TriggerFTE.developGameLevel:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.developGameLevel);
                }
                break;

            // 特殊_VIP等级
            case TriggerFTE.specialVip:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.specialVip);
                }
                break;

            // 特殊_会员额外奖励
            case TriggerFTE.specialGrowthFund:
                {
                    // Init drops this key only among second-level entries, and only while the
                    // growth-fund activity is not open. Nothing is rechecked here, so the guide
                    // starts if the key comes from a third-level item or the activity closed after
                    // the menu was built.
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.specialGrowthFund);
                }
                break;

            // 特殊_月卡
            case TriggerFTE.specialMonthCard:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.specialMonthCard);
                }
                break;

            // 特殊_充值
            case TriggerFTE.specialPayment:
                {
                    // As with the growth fund, Init drops this key from the second level while
                    // AppEnv.ClosePayment is set, and the click itself does not check it again.
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.specialPayment);
                }
                break;

            // 征途_攻打玩家
            case TriggerFTE.fightingAttackPlayer:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.fightingAttackPlayer);
                }
                break;

            // 征途_攻占边疆
            case TriggerFTE.fightingBorderFortress:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.fightingBorderFortress);
                }
                break;

            // 征途_攻打关卡
            case TriggerFTE.fightingAttackPve:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.fightingAttackPve);
                }
                break;

            // 征途_竞技场
            case TriggerFTE.fightingArena:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.fightingArena);
                }
                break;

            // 探索_聊天
            case TriggerFTE.boringChat:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.boringChat);
                }
                break;

            // 探索_探宝
            case TriggerFTE.boringTreasure:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.boringTreasure);
                }
                break;

            // 探索_吉尼转盘
            case TriggerFTE.boringTurntable:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.boringTurntable);
                }
                break;

            // 探索_活动大厅
            case TriggerFTE.boringEventHall:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.boringEventHall);
                }
                break;

            // 探索_在线礼包
            case TriggerFTE.boringOnlineGift:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.boringOnlineGift);
                }
                break;
            
            // 探索_排行榜
            case TriggerFTE.boringRankList:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.boringRankList);
                }
                break;

            // 欲望_抽取武将
            case TriggerFTE.desireGeneralGacha:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireGeneralGacha);
                }
                break;

            // 欲望_极限武将
            case TriggerFTE.desireSuperPve:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireSuperPve);
                }
                break;

            // 欲望_神秘商人
            case TriggerFTE.desireMistoryShop:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireMistoryShop);
                }
                break;

            // 欲望_抽取装备
            case TriggerFTE.desireEquipmentGacha:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEquipmentGacha);
                }
                break;

            // 欲望_征途装备
            case TriggerFTE.desireEquipmentPve:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEquipmentPve);
                }
                break;

            // 欲望_统帅经验_征途任务
            case TriggerFTE.desirePlayerExp:
                {
                    // The required level comes from the parameter table rather than
                    // function_unlock. UInt32.Parse throws a FormatException or OverflowException
                    // out of this handler if parameter_value is not a whole number within uint
                    // range, and by then the dialog has already closed.
                    uint needLvl = UInt32.Parse(GDSKit.parameter.GetInstance("unlock_quest_need_level").parameter_value);
                    // The uint needLvl is widened to long for the comparison with player.level, so
                    // equal values pass. Example: needLvl 15 and level 15 starts the guide, while
                    // level 14 shows the toaster.
                    if(needLvl <= App.ProxyMgr.PlayerProxy.player.level)
                    {
                        FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desirePlayerExp);
                    }
                    else
                    {
                        Dictionary<string, object> args = new Dictionary<string, object>();
                        // This reuses the player-level lock toaster and its argument name, so the
                        // message reads the same as the function_unlock player-level lock above.
                        args.Add("function_unlock_level", needLvl);
                        App.GUIMgr.ShowTextToaster(DI18n.T("toaster.guide_book.lock", args), -1, false);
                    }
                }
                break;

            // 欲望_武将经验_征途
            case TriggerFTE.desireGeneralExpPve:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireGeneralExpPve);
                }
                break;

            // 欲望_武将经验_每日任务
            case TriggerFTE.desireExpDailyQuest:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireExpDailyQuest);
                }
                break;

            // 欲望_抽取玉符
            case TriggerFTE.desireEvolveruneGacha:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEvolveruneGacha);
                }
                break;

            // 欲望_分解玉符
            case TriggerFTE.desireEvolveruneDecompose:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEvolveruneDecompose);            
                }
                break;

            // 欲望_玉符_竞技场奖励
            case TriggerFTE.desireEvolveruneArenaReward:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEvolveruneArenaReward);  
                }
                break;

            // 欲望_玉符_每日任务
            case TriggerFTE.desireEvolveruneDailyQuest:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEvolveruneDailyQuest);  
                }
                break;

            // 欲望_玉符_征途奖励
            case TriggerFTE.desireEvolverunePve:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEvolverunePve);  
                }
                break;

            // 欲望_军衔_攻打玩家
            case TriggerFTE.desireGloryPvp:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireGloryPvp);  
                }
                break;

            // 欲望_军衔_攻占边疆
            case TriggerFTE.desireBorderFortress:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireBorderFortress);  
                }
                break;

            // 欲望_军衔_荣耀兑换
            case TriggerFTE.desireGloryExchange:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireGloryExchange);  
                }
                break;

            // 欲望_军衔_宝物碎片兑换
            case TriggerFTE.desireGloryTreasure:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireGloryTreasure);  
                }
                break;

            // 欲望_军衔_每日任务
            case TriggerFTE.desireGloryDailyQuest:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireGloryDailyQuest);  
                }
                break;

            // 欲望_资源_轻敲板砖
            case TriggerFTE.desireResourceTap:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireResourceTap);  
                }
                break;

            // 欲望_资源_采集资源
            case TriggerFTE.desireResourceGather:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireResourceGather);  
                }
                break;

            // 欲望_资源_掠夺资源
            case TriggerFTE.desireResourceRob:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireResourceRob);  
                }
                break;

            // 欲望_资源_聚宝盆
            case TriggerFTE.desireResourceCollection:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireResourceCollection);  
                }
                break;

             // 欲望_装备_攻略关卡
            case TriggerFTE.desireEquipmentGameLevel:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEquipmentGameLevel); 
                }
                break;

            // 欲望_武将经验_攻略关卡
            case TriggerFTE.desireGeneralExpGameLevel:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireGeneralExpGameLevel);
                }
                break;

            // 欲望_资源_攻略关卡
            case TriggerFTE.desireResourceGameLevel:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireResourceGameLevel);
                }
                break;
            
            // 欲望_玉符_日常活动
            case TriggerFTE.desirePlayerExpDailyActivity:
                {
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desirePlayerExpDailyActivity);
                }
                break;

            // 欲望_装备碎片_屠魔狩猎
            case TriggerFTE.desireEquipmentSuperZombine:
                {
                    // This is the last handled key. A new TriggerFTE key needs its own case above
                    // default, or clicks on it only close the dialog.
                    FTETriggerCondition.StartTriggerFTEWithoutCheck(TriggerFTE.desireEquipmentSuperZombine);
                }
                break;

            // Unknown keys, NONE and any enum value without a case do nothing beyond the close
            // done before the switch.
            default:
                break;
        }


    }
}
