/*
 * Applies an effect with no travel time: Enter reports an INSTANT_DAMAGE hit to the target right
 * away, at the given position and height.
 */
namespace BattleV3
{
    public class InstantDamage:EffectBase
    {
        public InstantDamage(EffectData ed):base(ed)
        {

        }

        public override void Enter(UnitBase caster , IEffectTarget target , SpaceInfo hitPos , float z = 0)
        {
            target.OnHit( EffectData.EffectType.INSTANT_DAMAGE, hitPos ,z);
        }

        public override void Finish()
        {
            
        }
    }
}
