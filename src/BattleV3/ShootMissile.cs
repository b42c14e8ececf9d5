/*
 * Turns a CREATE_MISSLE effect into a missile launched from the caster's position toward the
 * target, through the squad manager's MissileMgr.
 */
namespace BattleV3
{
    public class ShootMissile:EffectBase
    {
        public ShootMissile(EffectData ed):base(ed)
        {

        }

        public override void Enter(UnitBase caster , IEffectTarget target, SpaceInfo hitPos, float z = 0)
        {
            // The effect's data must be a MissileConfigData. Because of the as cast, any other
            // payload gives null.
            MissileConfigData mcd = effectData.data as MissileConfigData;

            SquadImpManager.Instance.MissileMgr.CreateMissile(
                mcd,
                caster.Position,
                target,
                hitPos,
                z
            );
        }

        public override void Finish()
        {

        }
    }
}
