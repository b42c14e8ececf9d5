/*
 * A battle fighter driven by instructions: each instruction may switch it to one of seven prebuilt
 * state objects and is echoed to an optional display. Init must run first, since it fills the
 * state table and sets Idle as the current state that Update ticks every frame. Attribute changes
 * go through ChangeAttr, which adds deltas to Info.Attr and refreshes the display. OnInstruction
 * lets listeners on ActionInstruction react to skill results.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleV3
{
    public class Fighter : IFighterRef
    {
        /// <summary>
        /// Description of the each instruction.
        /// </summary>
        public Action<SkillContext, bool, Fighter> ActionInstruction;

        public IFighterDisplay Display { get; set; }
        public FighterData Data { get; set; }
        public FighterInfo Info { get; set; }

        public FighterState StateId { get; private set; }

        /// <summary>
        /// Keyed by FighterState as int. Idle, Prepare and Standby each get their own IdleState,
        /// and Moving and Turn each get their own MoveState.
        /// </summary>
        private Dictionary<int, BaseState> stateDic = new Dictionary<int, BaseState>();

        public BaseState currentState;

        public void Init(FighterData data, FighterInfo info)
        {
            this.Data = data;
            this.Info = info;

            stateDic[(int)FighterState.Idle] = new IdleState(this);
            stateDic[(int)FighterState.Prepare] = new IdleState(this);
            stateDic[(int)FighterState.Standby] = new IdleState(this);
            stateDic[(int)FighterState.Moving] = new MoveState(this);
            stateDic[(int)FighterState.Turn] = new MoveState(this);
            stateDic[(int)FighterState.CastSkill] = new CastSkillState(this);
            stateDic[(int)FighterState.Dead] = new DeadState(this);

            currentState = stateDic[(int)FighterState.Idle];
            this.StateId = FighterState.Idle;
        }

        /// <summary>
        /// Detaches the display first, then disposes every state; Data is cleared but Info is kept.
        /// DetachDisplay logs an error when no display is attached.
        /// </summary>
        public void Dispose()
        {
            DetachDisplay();
            foreach (var state in stateDic)
            {
                state.Value.Dispose();
            }
            stateDic.Clear();
            this.Data = null; 
        }

        public void Update(float deltaTime)
        {
            currentState.Update();
            if (Display != null)
            {
                Display.OnUpdate(deltaTime);
            }
        }

        /// <summary>
        /// FighterState.None means no state change. An unknown state logs and returns before the
        /// display sees anything, so its position is dropped too. A zero position is treated as
        /// absent and is not sent, so a move to the exact origin is not forwarded. The position is
        /// sent before the state change.
        /// </summary>
        public void HandleInstruction(Instruction instruction)
        {
            if (instruction.SelfState != FighterState.None)
            {
                int key = (int)instruction.SelfState;
                if (!stateDic.ContainsKey(key))
                {
                    DebugLogger.LogError("No such state: " + instruction.SelfState, DebuggerType.BattleV3);
                    return;
                }
                currentState = stateDic[key];
                currentState.Init(instruction);
                this.StateId = instruction.SelfState;
            }

            if (Display != null)
            {
                if (instruction.Position != Vector2.zero)
                {
                    Display.OnPosChange(instruction.Position);
                }

                if (instruction.SelfState != FighterState.None)
                {
                    Display.OnStateChange(instruction.SelfState, instruction);
                }
            }
        }

        /// <summary>
        /// A fighter with no Life entry reads 0 and counts as dead.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                return Info.Attr.Get(FighterAttrType.Life) > 0;
            }
        }

        /// <summary>
        /// FighterAttr.Modify adds the deltas and clamps each value at zero, so Life never goes
        /// negative.
        /// </summary>
        public void ChangeAttr(SkillContext context)
        {
            this.Info.Attr.Modify(context.Attr);

            if (Display != null)
            {
                this.Display.OnAttrChange(Info.Attr);
            }
        }

        /// <summary>
        /// Refuses to replace an existing display; the new display is initialized with Data and
        /// Info before it is stored.
        /// </summary>
        public void AttachDisplay(IFighterDisplay display)
        {
            if (Display != null)
            {
                DebugLogger.LogError(string.Format("Attempt to replace display of fighter id: {0}", Data.ID), DebuggerType.BattleV3);
                return;
            }
            display.Init(Data, Info);
            this.Display = display;
        }

        public void DetachDisplay()
        {
            if (Display == null)
            {
                DebugLogger.LogError(string.Format("Already detach the display of fighter id: {0}", Data.ID), DebuggerType.BattleV3);
                return;
            }
            Display.Destroy();
            Display = null;
        }

        public string Format()
        {
            string str = string.Format("fighter_{0}, {1}, {2}", Data.ID, Info.Position, Info.Attr.Format());
            return str;
        }

        public void OnInstruction(SkillContext skill, bool isAttacker)
        {
            if (ActionInstruction == null)
                return;

            ActionInstruction.Invoke(skill, isAttacker, this);
        }
    }
}
