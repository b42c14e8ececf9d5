/*
 * An abstract skill effect plus a factory. Create picks the subclass from EffectData.type, and any
 * type it does not handle throws NotSupportedException. Enter applies the effect from a caster to
 * a target at a hit position. Finish is the matching end hook.
 */
using UnityEngine;

namespace BattleV3
{
    public abstract class EffectBase
    {
        public EffectBase(EffectData ed)
        {
            effectData = ed;
        }

        public static EffectBase Create(EffectData ed)
        {
            switch(ed.type)
            {
                case EffectData.EffectType.INSTANT_DAMAGE:
                {
                    return new InstantDamage(ed);
                }
                case EffectData.EffectType.CREATE_MISSLE:
                {
                    return new ShootMissile(ed);
                }

                default:
                    throw new System.NotSupportedException();
            }
        }

        public abstract void Enter(UnitBase caster,IEffectTarget target , SpaceInfo hitPos , float z = 0);

        public abstract void Finish();

        /// <summary>
        /// The configuration this effect was created from. Subclasses read its data field.
        /// </summary>
        public EffectData effectData;
    }
}
