using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// The view of one battle unit: the unit drives it, and ActorManager cleans it up and pools
    /// it when the unit goes.
    /// </summary>
    public class ActorBase : MonoBehaviour
    {
        #region public_method
        public virtual void DoUpdate( float dt )
        {
        }

        public virtual void OnHit( EffectData.EffectType hitType, SpaceInfo hitPos, float z = 0 )
        {
        }

        /// <summary>
        /// Called once fast-forwarding ends, so the view catches up with its unit.
        /// </summary>
        public virtual void OnRestoreFromForwarding()
        {
        }

        public virtual void Die()
        {
        }

        public virtual void Destroy()
        {
        }

        /// <summary>
        /// Resets what a pooled actor reuses.
        /// </summary>
        public virtual void CleanUp()
        {
        }
        #endregion
    }
}
