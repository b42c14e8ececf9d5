/*
 * Owns all fighters of one battle, keyed by ID, with a list that keeps insertion order, attackers
 * first and then defenders, for per-frame updates and iteration. Instructions are routed to the
 * fighter named by SelfID. Damage instructions then change attributes and notify listeners, and
 * death instructions remove fighters. Removal disposes the fighter and drops it from both
 * collections, which must stay in step.
 */
using System;
using System.Collections.Generic;

namespace BattleV3
{
    public class FighterManager
    {
        private Dictionary<int, Fighter> fighterDic = new Dictionary<int, Fighter>();
        private List<int> idSeqList = new List<int>();

        public void Init(BattleInput battleInput)
        {
            for (int i = 0; i < battleInput.AttackerList.Count; i++)
            {
                var fighter = battleInput.AttackerList[i];
                AddFighter(fighter.Data, fighter.Info);
            }

            for (int i = 0; i < battleInput.DefenderList.Count; i++)
            {
                var fighter = battleInput.DefenderList[i];
                AddFighter(fighter.Data, fighter.Info);
            }
        }

        /// <summary>
        /// Only empties the collections; unlike RemoveFighter, it does not dispose the fighters.
        /// </summary>
        public void Dispose()
        {
            fighterDic.Clear();
            idSeqList.Clear();
        }

        public void Update(float deltaTime)
        {
            for (int i = 0; i < idSeqList.Count; i++)
            {
                int id = idSeqList[i];
                var fighter = fighterDic[id];
                fighter.Update(deltaTime);
            }
        }

        /// <summary>
        /// Instructions for unknown ids are ignored silently. For damage, the fighter looked up by
        /// SelfID gets the attribute change and a target notification; the caster is notified only
        /// on a critical hit.
        /// </summary>
        public void HandleInstruction(Instruction instruction)
        {
            if (!fighterDic.ContainsKey(instruction.SelfID))
            {
                return;
            }
            var self = fighterDic[instruction.SelfID];
            self.HandleInstruction(instruction);

            if (instruction is DamageInstruction)
            {
                DamageInstruction damageInstruction = instruction as DamageInstruction;
                Fighter target = GetFighter(damageInstruction.SelfID);
                if (target != null)
                {
                    target.ChangeAttr(damageInstruction.TargetDeltaAttr);
                    target.OnInstruction(damageInstruction.TargetDeltaAttr, false);
                }

                Fighter caster = GetFighter(damageInstruction.CasterID);
                if (caster != null && damageInstruction.TargetDeltaAttr.IsCritical)
                {
                    caster.OnInstruction(damageInstruction.TargetDeltaAttr, true);
                }
            }
            else if (instruction is DeadInstruction)
            {
                // A dying hero takes every tower with it. Tower ids are collected first because
                // RemoveFighter edits idSeqList, the list ForeachFighter is iterating.
                if (self.Data.Type == FighterType.Hero)
                {
                    // Remove all building
                    var toRemoveIDs = new List<int>();
                    this.ForeachFighter((obj) =>
                    {
                        if (obj.Data.Type == FighterType.Tower)
                        {
                            toRemoveIDs.Add(obj.Data.ID);
                        }
                    });
                    for (int i = 0; i < toRemoveIDs.Count; i++)
                    {
                        int id = toRemoveIDs[i];
                        RemoveFighter(id);
                    }
                }

                RemoveFighter(instruction.SelfID);
            }
        }

        public Fighter GetFighter(int id)
        {
            Fighter fighter = null;
            fighterDic.TryGetValue(id, out fighter);
            return fighter;
        }

        /// <summary>
        /// A duplicate id logs an error and keeps the existing fighter.
        /// </summary>
        public void AddFighter(FighterData data, FighterInfo info)
        {
            if (fighterDic.ContainsKey(data.ID))
            {
                DebugLogger.LogError(string.Format("Dulplicated figher id: {0} ", data.ID), DebuggerType.BattleV3);
                return;
            }
            var fighter = new Fighter();
            fighter.Init(data, info);
            fighterDic[data.ID] = fighter;
            idSeqList.Add(data.ID);
        }

        /// <summary>
        /// Unknown ids log an error. Otherwise the fighter is disposed, which detaches its display,
        /// before it leaves both collections.
        /// </summary>
        public void RemoveFighter(int id)
        {
            if (!fighterDic.ContainsKey(id))
            {
                DebugLogger.LogError(string.Format("Doesn't exist figher id: {0} ", id), DebuggerType.BattleV3);
                return;
            }
            var fighter = fighterDic[id];
            fighter.Dispose();
            fighterDic.Remove(id);
            idSeqList.Remove(id);
        }

        /// <summary>
        /// Visits fighters in insertion order. The action must not add or remove fighters, because
        /// the loop indexes idSeqList directly.
        /// </summary>
        public void ForeachFighter(Action<Fighter> action)
        {
            for (int i = 0; i < idSeqList.Count; i++)
            {
                int id = idSeqList[i];
                action(fighterDic[id]);
            }
        }
    }
}
