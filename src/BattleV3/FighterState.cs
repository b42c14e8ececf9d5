namespace BattleV3
{
    /// <summary>
    /// A fighter's logic in one state. Init runs on every instruction that enters the state, and
    /// takes the instruction's position as the fighter's own when it carries one.
    /// </summary>
    public abstract class BaseState
    {
        protected Fighter mFighter;
        protected Instruction mInstruction;

        public BaseState(Fighter fighter)
        {
            mFighter = fighter;
        }

        public virtual void Init(Instruction instruction)
        {
            mInstruction = instruction;
            if (instruction.Position != UnityEngine.Vector2.zero)
            {
                mFighter.Info.Position = instruction.Position;
            }
        }

        public virtual void Update()
        {
        }

        public virtual void Dispose()
        {
            mInstruction = null;
            mFighter = null;
        }
    }

    public class IdleState : BaseState
    {
        public IdleState(Fighter fighter) : base(fighter)
        {
        }
    }

    public class MoveState : BaseState
    {
        public MoveState(Fighter fighter) : base(fighter)
        {
        }
    }

    public class CastSkillState : BaseState
    {
        /// <summary>
        /// The fighter the skill is cast on, -1 before any cast.
        /// </summary>
        public int TargetID { get; private set; }

        public CastSkillState(Fighter fighter) : base(fighter)
        {
            TargetID = -1;
        }

        public override void Init(Instruction instruction)
        {
            base.Init(instruction);
            CastSkillInstruction cast = instruction as CastSkillInstruction;
            TargetID = cast != null ? cast.TargetID : -1;
        }
    }

    public class DeadState : BaseState
    {
        public DeadState(Fighter fighter) : base(fighter)
        {
        }
    }
}
