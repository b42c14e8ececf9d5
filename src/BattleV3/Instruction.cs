using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// One step of a battle for one fighter, played at its tick (a frame at BattleConfig.FRAME_RATE
    /// counted from the start of the fight). SelfState None keeps the fighter's state; a zero
    /// Position means "no position".
    /// </summary>
    public class Instruction
    {
        public long Tick;
        public int SelfID;
        public FighterState SelfState = FighterState.None;
        public Vector2 Position = Vector2.zero;
    }

    public class IdleInstruction : Instruction
    {
        public IdleInstruction()
        {
            SelfState = FighterState.Idle;
        }
    }

    public class MoveInstruction : Instruction
    {
        public MoveInstruction()
        {
            SelfState = FighterState.Moving;
        }
    }

    /// <summary>
    /// The fighter turns to TargetID and casts on it; CastSkillState keeps the target.
    /// </summary>
    public class CastSkillInstruction : Instruction
    {
        public int TargetID;

        public CastSkillInstruction()
        {
            SelfState = FighterState.CastSkill;
        }
    }

    /// <summary>
    /// SelfID is the fighter hit, CasterID the one that hit it; TargetDeltaAttr is the change to
    /// the hit fighter's attributes. The hit fighter keeps its state.
    /// </summary>
    public class DamageInstruction : Instruction
    {
        public int CasterID;
        public SkillContext TargetDeltaAttr = new SkillContext();
    }

    /// <summary>
    /// The fighter dies and leaves the battle.
    /// </summary>
    public class DeadInstruction : Instruction
    {
        public DeadInstruction()
        {
            SelfState = FighterState.Dead;
        }
    }
}
