/*
 * Starts the first-time experience (FTE) and the guide flows that can be triggered later, using
 * static state that other code reads afterwards. FTEStart records the camp and realm, closes the
 * socket, dismisses open dialogs, re-initialises login-dependent proxies and creates the FTE and
 * job-watch modules. TriggerFTEStart refreshes the camp from the player, sets a trigger flag and
 * maps one TriggerFTE value to a guide object that App.TaskMgr runs. WaitForCreateUser is a
 * coroutine that waits for login to succeed, then logs the end of the FTE and posts
 * FTECreateUserEnd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// Holds only static members, so the camp, realm and flag values here are shared process-wide and
/// keep the value from the last call.
/// </summary>
public class FTEUtils
{
    /// <summary>
    /// Starts as value 0 of CampType. FTEStart overwrites it only when the login camp is not
    /// negative. TriggerFTEStart always overwrites it from the player.
    /// </summary>
    public static proto_structs.CampType campType = (CampType)0;
    /// <summary>
    /// Written only by FTEStart, from its argument. It keeps that value until the next FTEStart.
    /// </summary>
    public static uint realmId = (uint) 0;
    /// <summary>
    /// Integer copy of campType. Both methods reassign it right after campType changes, so the two
    /// stay equal after either call.
    /// </summary>
    public static int campInt = (int) 0;
    /// <summary>
    /// Defaults to false, and no method in this class assigns it.
    /// </summary>
    public static bool hasSquadCenterFinish;
    /// <summary>
    /// The order matters: session flags come first, then the current connection is closed, then
    /// proxies are rebuilt and the FTE modules are created. The ri argument becomes realmId.
    /// </summary>
    public static void FTEStart(uint ri)
    {
        // Sends the FteStart login-log step before any state changes, so it is logged even if a
        // later step throws.
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteStart);
        AppEnv.ChoosingRealm = false;
        // IsFTE and SuppressHUD are set here and not cleared anywhere in this class.
        AppEnv.IsFTE = true;
        AppEnv.SuppressHUD = true;

		// The camp comes from the login proxy, because the player proxy is only re-initialised
		// further down by InitLoginDependentProxys.
		var camp = App.ProxyMgr.LoginProxy.CurrentCampType;
		// A negative camp leaves campType as it was. That is 0 on the first run, or whatever an
		// earlier FTEStart or TriggerFTEStart stored.
		if (camp >= 0)
		{
			campType = camp;
		}

        // Computed after the check, so campInt matches campType whichever branch ran.
        campInt = (int)campType;

        realmId = ri;

		App.SoundMgr.StopAllBgmAndRandomList();

		// The FteDisconnect log step is posted only after Close() returns, so it records that the
		// close call completed.
		App.SocketMgr.Close();
		App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteDisconnect);
        

        // Dialogs are closed before the proxies are re-initialised and the modules are created, so
        // dialogs from the previous state do not stay over the FTE.
        App.GUIMgr.CloseAllDialogs();
        App.ProxyMgr.InitLoginDependentProxys();
		// FTEModule is created after the proxies are re-initialised, so it starts against the
		// fresh proxy state.
		App.Game.CreateModule<FTEModule>("FTEModule");
        App.Game.CreateModule<JobWatchModule>("JobWatchModule");
    }

    /// <summary>
    /// Runs a single guide flow chosen by name. Unlike FTEStart, it takes the camp from the player
    /// proxy and does not touch the socket, dialogs or modules.
    /// </summary>
    public static void TriggerFTEStart(TriggerFTE name)
    {
        // This reads PlayerProxy.player directly, so a player must already be loaded when this is
        // called.
        campType = App.ProxyMgr.PlayerProxy.player.campType;
        campInt = (int)campType;
        // Set before the switch so the flag is already true when the selected task starts. Only
        // the default branch resets it.
        AppEnv.IsTriggerFTE = true;
        switch (name)
        {
            case TriggerFTE.SuperPve:
                // Most cases follow this pattern: build a guide object and hand the value returned
                // by its Exec() to App.TaskMgr.Exec.
                App.TaskMgr.Exec(new FTETriggerSupperPve().Exec());
                break;
            case TriggerFTE.Luckydraw:
                App.TaskMgr.Exec(new FTETriggerLuckydraw().Exec());
                break;
            case TriggerFTE.GeneralManagement:
                App.TaskMgr.Exec(new FTETriggerGeneralManagement().Exec());
                break;
            case TriggerFTE.GeneralEnhancement:
                App.TaskMgr.Exec(new FTETriggerGeneralEnhancement().Exec());
                break;
            case TriggerFTE.GeneralSkill:
                App.TaskMgr.Exec(new FTETriggerGeneralSkill().Exec());
                break;
            case TriggerFTE.MiddleArea:
                App.TaskMgr.Exec(new FTETriggerMiddleArea().Exec());
                break;
            case TriggerFTE.KingdomQuest:
                App.TaskMgr.Exec(new FTETriggerKingdomQuest().Exec());
                break;
            case TriggerFTE.Inventory:
                App.TaskMgr.Exec(new FTETriggerInventory().Exec());
                break;
            case TriggerFTE.OuterCityCreate:
                App.TaskMgr.Exec(new FTETriggerOuterCity().Exec());
                break;
            case TriggerFTE.Nobility:
                App.TaskMgr.Exec(new FTETriggerNobility().Exec());
                break;
            case TriggerFTE.TradeStation:
                App.TaskMgr.Exec(new FTETriggerTradeStation().Exec());
                break;
            case TriggerFTE.Arena:
                App.TaskMgr.Exec(new FTETriggerArena().Exec());
                break;
            case TriggerFTE.Equipment:
                App.TaskMgr.Exec(new FTETriggerEquipment().Exec());
                break;
            case TriggerFTE.MysteryShop:
                App.TaskMgr.Exec(new FTETriggerMysteryShop().Exec());
                break;

            case TriggerFTE.strengthenGeneral:
                App.TaskMgr.Exec(new FTETriggerGuide_StrengthenGeneral().Exec());
                break;
            case TriggerFTE.strengthenEquipment:
                App.TaskMgr.Exec(new FTETriggerGuide_StrengthenEquipment().Exec());
                break;
            case TriggerFTE.strengthenResearchTechnology:
                App.TaskMgr.Exec(new FTETriggerGuide_StrengthenResearchTechnology().Exec());
                break;
            case TriggerFTE.strengthenTroopTranning:
                App.TaskMgr.Exec(new FTETriggerGuide_StrengthenTroopTranning().Exec());
                break;
            case TriggerFTE.strengthenGlory:
                App.TaskMgr.Exec(new FTETriggerGuide_StrengthenGlory().Exec());
                break;

            case TriggerFTE.developBuilding:
                App.TaskMgr.Exec(new FTETriggerGuide_developBuilding().Exec());
                break;
            case TriggerFTE.developSecondary:
                App.TaskMgr.Exec(new FTETriggerGuide_developSecondary().Exec());
                break;
            case TriggerFTE.developTechnologyResource:
                App.TaskMgr.Exec(new FTETriggerGuide_developTechnologyResources().Exec());
                break;
            case TriggerFTE.developAlliance:
                App.TaskMgr.Exec(new FTETriggerGuide_developAlliance().Exec());
                break;
            case TriggerFTE.developGameLevel:
                App.TaskMgr.Exec(new FTETriggerGuide_developGameLevel().Exec());
                break;

            case TriggerFTE.specialVip:
                App.TaskMgr.Exec(new FTETriggerGuide_specialVIP().Exec());
                break;
            case TriggerFTE.specialGrowthFund:
                App.TaskMgr.Exec(new FTETriggerGuide_specialGrowthFund().Exec());
                break;
            case TriggerFTE.specialMonthCard:
                App.TaskMgr.Exec(new FTETriggerGuide_specialMounthCard().Exec());
                break;
            case TriggerFTE.specialPayment:
                App.TaskMgr.Exec(new FTETriggerGuide_specialPayment().Exec());
                break;

            case TriggerFTE.fightingAttackPlayer:
                // Several guide classes are shared across cases and take a localization key as
                // their only difference. For example, FTETriggerGuide_MapSceneActivity serves
                // fightingAttackPlayer, fightingAttackPve and several desire cases, each with its
                // own description key.
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.fighting_attack_player.desc").Exec());
                break;
            case TriggerFTE.fightingBorderFortress:
                App.TaskMgr.Exec(new FTETriggerGuide_BorderFortress("dialog.guide_book.fighting_border_fortress.desc").Exec());
                break;
            case TriggerFTE.fightingAttackPve:
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.fighting_attack_pve.desc").Exec());
                break;
            case TriggerFTE.fightingArena:
                App.TaskMgr.Exec(new FTETriggerGuide_Arena("dialog.guide_book.fighting_arena.desc").Exec());
                break;

            case TriggerFTE.boringChat:
                App.TaskMgr.Exec(new FTETriggerGuide_boringChat().Exec());
                break;
            case TriggerFTE.boringTreasure:
                App.TaskMgr.Exec(new FTETriggerGuide_MapTreasure("dialog.guide_book.boring_treasure.desc").Exec());
                break;
            case TriggerFTE.boringTurntable:
                // boringTurntable reuses FTETriggerGuide_boringEventHall with the turntable
                // description key.
                App.TaskMgr.Exec(new FTETriggerGuide_boringEventHall("dialog.guide_book.boring_turntable.desc").Exec());
                break;
            case TriggerFTE.boringEventHall:
                App.TaskMgr.Exec(new FTETriggerGuide_boringEventHall("dialog.guide_book.boring_event_hall.desc").Exec());
                break;
            case TriggerFTE.boringOnlineGift:
                App.TaskMgr.Exec(new FTETriggerGuide_boringOnlineGift().Exec());
                break;
            case TriggerFTE.boringRankList:
                // When the rank list function is locked, no task starts and only a toaster is
                // shown. AppEnv.IsTriggerFTE still stays true from the assignment above.
                if(App.ProxyMgr.RankListProxy.IsFuncUnlocked)
                    App.TaskMgr.Exec(new FTETriggerGuide_boringRankList().Exec());
                else
                    App.ProxyMgr.RankListProxy.ShowUnlockedToaster();
                break;

            case TriggerFTE.desireGeneralGacha:
                App.TaskMgr.Exec(new FTETriggerGuide_desireGacha("dialog.guide_book.desire_general_gacha.desc").Exec());
                break;
            case TriggerFTE.desireSuperPve:
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.desire_general_super_pve.desc").Exec());
                break;
            case TriggerFTE.desireMistoryShop:
                App.TaskMgr.Exec(new FTETriggerGuide_desireMistoryShop().Exec());
                break;
            case TriggerFTE.desireEquipmentGacha:
                App.TaskMgr.Exec(new FTETriggerGuide_desireGacha("dialog.guide_book.desire_equipment_gacha.desc").Exec());
                break;
            case TriggerFTE.desireEquipmentPve:
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.desire_equipment_pve.desc").Exec());
                break;
            case TriggerFTE.desireEquipmentSuperZombine:
                App.TaskMgr.Exec(new FTETriggerGuide_desireEquipmentSuperZombine().Exec());
                break;
            case TriggerFTE.desirePlayerExp:
                App.TaskMgr.Exec(new FTETriggerGuide_desirePlayerExp().Exec());
                break;
            case TriggerFTE.desireGeneralExpPve:
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.desire_general_exp_pve.desc").Exec());
                break;
            case TriggerFTE.desireExpDailyQuest:
                App.TaskMgr.Exec(new FTETriggerGuide_DailyQuest("dialog.guide_book.desire_general_exp_daily_quest.desc").Exec());
                break;
            case TriggerFTE.desireEvolveruneGacha:
                App.TaskMgr.Exec(new FTETriggerGuide_desireGacha("dialog.guide_book.desire_evolverune_gacha.desc").Exec());
                break;
            case TriggerFTE.desireEvolveruneDecompose:
                App.TaskMgr.Exec(new FTETriggerGuide_desireEvoloveDecompose().Exec());
                break;
            case TriggerFTE.desireEvolveruneArenaReward:
                App.TaskMgr.Exec(new FTETriggerGuide_Arena("dialog.guide_book.desire_evolverune_arena_reward.desc").Exec());
                break;
            case TriggerFTE.desireEvolveruneDailyQuest:
                App.TaskMgr.Exec(new FTETriggerGuide_DailyQuest("dialog.guide_book.desire_evolverune_daily_quest.desc").Exec());
                break;
            case TriggerFTE.desireEvolverunePve:
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.desire_evolverune_pve.desc").Exec());
                break;
            case TriggerFTE.desireGloryPvp:
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.desire_glory_attack_player.desc").Exec());
                break;
            case TriggerFTE.desireBorderFortress:
                App.TaskMgr.Exec(new FTETriggerGuide_BorderFortress("dialog.guide_book.desire_glory_border_fortress.desc").Exec());
                break;
            case TriggerFTE.desireGloryExchange:
                App.TaskMgr.Exec(new FTETriggerGuide_desireGloryExchange().Exec());
                break;
            case TriggerFTE.desireGloryTreasure:
                App.TaskMgr.Exec(new FTETriggerGuide_MapTreasure("dialog.guide_book.desire_glory_treasure.desc").Exec());
                break;
            case TriggerFTE.desireGloryDailyQuest:
                App.TaskMgr.Exec(new FTETriggerGuide_DailyQuest("dialog.guide_book.desire_glory_daily_quest.desc").Exec());
                break;
            case TriggerFTE.desireResourceTap:
                App.TaskMgr.Exec(new FTETriggerGuide_desireResourceTap().Exec());
                break;
            case TriggerFTE.desireResourceGather:
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.desire_resource_gather.desc").Exec());
                break;
            case TriggerFTE.desireResourceRob:
                App.TaskMgr.Exec(new FTETriggerGuide_MapSceneActivity("dialog.guide_book.desire_resource_rob.desc").Exec());
                break;
            case TriggerFTE.desireResourceCollection:
                App.TaskMgr.Exec(new FTETriggerGuide_desireResourceCollection().Exec());
                break;
            case TriggerFTE.desireEquipmentGameLevel:
                App.TaskMgr.Exec(new FTETriggerGuide_desireGameLevel("dialog.guide_book.desire_equipment_game_level.desc").Exec());
                break;
            case TriggerFTE.desireGeneralExpGameLevel:
                App.TaskMgr.Exec(new FTETriggerGuide_desireGameLevel("dialog.guide_book.desire_general_exp_game_level.desc").Exec());
                break;
            case TriggerFTE.desireResourceGameLevel:
                App.TaskMgr.Exec(new FTETriggerGuide_desireGameLevel("dialog.guide_book.desire_resource_game_level.desc").Exec());
                break;
            case TriggerFTE.desirePlayerExpDailyActivity:
                App.TaskMgr.Exec(new FTETriggerGuide_desirePlayerExpDailyActivity().Exec());
                break;

            case TriggerFTE.GameLevelConversation:
                App.TaskMgr.Exec(new FTETriggerGameLevel().Exec());
                break;
            case TriggerFTE.MapSceneUnlock:
                App.TaskMgr.Exec(new FTETriggerMapScene().Exec());
                break;
            case TriggerFTE.FirstChangeName:
                App.TaskMgr.Exec(new FTETriggerFirstChangeName().Exec());
                break;
            case TriggerFTE.BattleDefeatGetGeneral:
                // The BattleDefeat cases pass the guide object itself to TaskMgr.Exec rather than
                // the result of Exec(). The two strings look like a category and an entry, for
                // example "desire" and "desire_general", and the five defeat cases differ only in
                // these strings.
                App.TaskMgr.Exec(new FTETriggerBattleDefeat(new string[]{"desire","desire_general"}));
                break;
            case TriggerFTE.BattleDefeatGetStrongerTroop:
                App.TaskMgr.Exec(new FTETriggerBattleDefeat(new string[]{"stronger","stronger_research_technology"}));
                break;
            case TriggerFTE.BattleDefeatTrainGeneral:
                App.TaskMgr.Exec(new FTETriggerBattleDefeat(new string[]{"stronger","stronger_strengthen_general"}));
                break;
            case TriggerFTE.BattleDefeatGetEquip:
                App.TaskMgr.Exec(new FTETriggerBattleDefeat(new string[]{"desire","desire_equipment"}));
                break;
            case TriggerFTE.BattleDefeatUpgradeLevel:
                App.TaskMgr.Exec(new FTETriggerBattleDefeat(new string[]{"desire","desire_player_exp"}));
                break;
            case TriggerFTE.ResearchCenter:
                App.TaskMgr.Exec(new FTETriggerResearchCenter().Exec());
                break;
            case TriggerFTE.PlotConversation:
                App.TaskMgr.Exec(new FTETriggerPlot().Exec());
                break;
            case TriggerFTE.FortressBuildSpeedUp:
                App.TaskMgr.Exec(new FTETriggerFortressSpeedUp().Exec());
                break;
            // Any value without a case clears the trigger flag and then throws. The flag is
            // cleared first so it does not stay true after the exception.
            default:
                AppEnv.IsTriggerFTE = false;
                throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Returns true unless the application proxy reports the BattleMatrix function as hidden. A
    /// visible or unknown function therefore counts as showable.
    /// </summary>
    public static bool CheckShowFTEBattle()
    {
		return !App.ProxyMgr.ApplicationProxy.IsFunctionHidden((int)ui_data.FunctionType.BattleMatrix);
    }

    /// <summary>
    /// Coroutine that polls LoginSuccessful once per frame with no timeout. If login never
    /// succeeds, it keeps running and never sends the end log or the event.
    /// </summary>
    public static System.Collections.IEnumerator WaitForCreateUser()
    {
        while (!(App.ProxyMgr.LoginProxy.LoginSuccessful))
        {	
            // Yielding null pauses the loop until the next frame, so the wait does not block the
            // main thread.
            yield return null;
        }
        // FTE_END is logged with FTE_SUCCESS before FTECreateUserEnd is posted, so the log goes
        // out before any listener reacts to the event.
        FTEModule.SendFteEventLog((int)proto_structs.efte_step.FTE_END, (int)proto_structs.efte_step_status.FTE_SUCCESS, true);
        // The event carries no payload. Listeners get only the notification that user creation
        // finished.
        App.EventMgr.Post(EventId.FTECreateUserEnd, null);
    }
}
