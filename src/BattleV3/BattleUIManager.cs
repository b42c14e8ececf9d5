/*
 * Recomputes the per-squad and per-side health in BattleUIProxy from the live fighters on every
 * update. It also drops buildings whose fighters are gone, sets the seconds left, and then asks
 * the battle UI mediator to redraw. ConnectBattleUI has to run first so that mediator can be
 * found.
 */
using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// Joins the battle UI to the battle being played: ConnectBattleUI shows it, OnUpdate brings
    /// BattleUIProxy up to the fighters (their health, place on screen, the sides' totals and the
    /// time left) and has the UI show it, DisconnectBattleUI closes it.
    /// </summary>
    public class BattleUIManager
    {
        private BattleUIMediator mMediator;

        public void ConnectBattleUI()
        {
            // FindObjectOfType returns null when no BattleUIMediator is in the scene; OnUpdate
            // then still updates the proxy but skips the redraw.
            mMediator = Object.FindObjectOfType<BattleUIMediator>();
            App.EventMgr.Post(EventId.ShowBattleUI);
        }

        public void DisconnectBattleUI()
        {
            App.EventMgr.Post(EventId.CloseBattleUI);
            mMediator = null;
        }

        public void OnUpdate()
        {
            BattleUIProxy proxy = App.ProxyMgr.BattleUIProxy;
            BattlePlayer player = BattlePlayer.Instance;
            // Side totals restart from 0 on every update and are summed over all squads below.
            proxy.attackerTroopsCurHP = 0;
            proxy.attackerTroopsMaxHP = 0;
            proxy.defenderTroopsCurHP = 0;
            proxy.defenderTroopsMaxHP = 0;
            foreach (var squad in proxy.squadsInfo)
            {
                Fighter fighter = player.FighterManager.GetFighter(squad.Key);
                if (fighter != null)
                {
                    squad.Value.Set(fighter);
                }
                else
                {
                    // A squad whose fighter is gone keeps its maxHP in the side total but adds no
                    // current HP. For example, squads at 100/100 and a dead 0/80 give 100/180.
                    squad.Value.curHP = 0;
                    squad.Value.troopCount = 0;
                }
                squad.Value.UpdateUIPos();
                if (squad.Value.isAttacker)
                {
                    proxy.attackerTroopsCurHP += squad.Value.curHP;
                    proxy.attackerTroopsMaxHP += squad.Value.maxHP;
                }
                else
                {
                    proxy.defenderTroopsCurHP += squad.Value.curHP;
                    proxy.defenderTroopsMaxHP += squad.Value.maxHP;
                }
            }

            // Keys are collected first because removing from a Dictionary while enumerating it
            // throws.
            var gone = new System.Collections.Generic.List<int>();
            foreach (var building in proxy.buildingsInfo)
            {
                Fighter fighter = player.FighterManager.GetFighter(building.Key);
                if (fighter == null)
                {
                    gone.Add(building.Key);
                }
                else
                {
                    building.Value.curHP = fighter.Info.Attr.Get(FighterAttrType.Life);
                }
            }
            for (int i = 0; i < gone.Count; i++)
            {
                proxy.buildingsInfo.Remove(gone[i]);
            }

            // Outside the battle state this is -1. Otherwise, if the limit were 180 seconds at 30
            // frames per second, tick 900 gives 180 - 30 = 150, and the result never goes below 0.
            proxy.battleSecondLeft = player.CurrentState == PlayerState.Battle
                ? Mathf.Max(0, BattleConfig.BATTLE_MAX_DURATION - (int)(player.CurrentTick / BattleConfig.FRAME_RATE))
                : -1;

            if (mMediator != null)
            {
                mMediator.UpdateBattleUI();
            }
        }
    }
}
