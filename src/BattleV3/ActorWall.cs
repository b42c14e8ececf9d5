/*
 * The visual for a city wall. SetWallUnit builds two pooled effect players on the wall: smash
 * effects for melee hits and spread effects for missile hits, each prepared with five instances.
 * OnHit limits melee effects to one every 0.4 seconds with a BattleTimer, which DoUpdate advances.
 * Missile-hit effects play on every hit. Destroy removes the wall object immediately instead of
 * pooling it.
 */
using UnityEngine;
using BattleV3;


namespace BattleV3
{
    public class ActorWall : ActorBase
    {
        #region public_method
        public void SetWallUnit( UnitWall wall )
        {
            // Holds the wall unit weakly, so this actor does not keep it alive.
            mUnitRef = new System.WeakReference(wall);

            meleeHitedEffects = new EffectPlayMultiple();
            meleeHitedEffects.Init( this.gameObject, "wall_on_smash", "on_smash", 5, Vector3.one );
            rangeHitedEffects = new EffectPlayMultiple();
            // Missile-hit effects are shown at 0.26 of their prefab scale.
            rangeHitedEffects.Init( this.gameObject, "on_hit", "spread", 5, new Vector3(0.26f , 0.26f , 0.26f) );
        }

        static float[] smokePercents = new float[3] { 0.8f, 0.6f, 0.4f };

        static string[] smokePrefabs = new string[3] { "wall_smeech1", "wall_smeech2", "wall_smeech3" };

        public override void OnHit( BattleV3.EffectData.EffectType hitType, SpaceInfo hitPos, float z = 0 )
        {
            base.OnHit( hitType, hitPos , z );
            if ( hitType == BattleV3.EffectData.EffectType.INSTANT_DAMAGE )
            {
                // The first melee hit creates the timer and plays at once. Later hits play only
                // after 0.4 seconds have built up, and each play restarts the count.
                if ( null == mMeleeHitCooldown )
                {
                    mMeleeHitCooldown = new BattleTimer( 0.4f );
                    meleeHitedEffects.Play( hitPos , z);
                }
                else if ( mMeleeHitCooldown.HasReach() )
                {
                    meleeHitedEffects.Play( hitPos , z);
                    mMeleeHitCooldown.Reset();
                }
            }else if( hitType == EffectData.EffectType.CREATE_MISSLE)
            {
                rangeHitedEffects.Play( hitPos , z);
            }
        }

        public override void OnRestoreFromForwarding()
        {
            
            base.OnRestoreFromForwarding();
        }
       
        public override void DoUpdate( float dt )
        {
            base.DoUpdate( dt );

            // The timer exists only after the first melee hit.
            if( null != mMeleeHitCooldown)
            {
                mMeleeHitCooldown.Update( dt );
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            // Walls are not pooled, so the object is destroyed right away and not recycled.
            GameObject.DestroyImmediate( this.gameObject );
        }

        #endregion
        #region private_method
        #endregion

        #region data_member
        System.WeakReference mUnitRef = null;
        EffectPlayMultiple meleeHitedEffects;
        EffectPlayMultiple rangeHitedEffects;
        BattleTimer mMeleeHitCooldown;
        #endregion
    }
}
