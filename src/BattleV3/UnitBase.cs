namespace BattleV3
{
    /// <summary>
    /// One unit on the field (a soldier of a squad, a tower, the wall): it is hit and hits through
    /// effects, and shows itself through its actor.
    /// </summary>
    public abstract class UnitBase : IEffectTarget
    {
        #region public_method
        public SpaceInfo Position
        {
            get
            {
                return mPosition;
            }
        }

        public bool IsDead
        {
            get
            {
                return mIsDead;
            }
        }

        public ActorBase Actor { get; protected set; }

        public virtual void OnHit( EffectData.EffectType type, SpaceInfo hitPos, float posZ )
        {
            if ( mIsDead )
            {
                return;
            }
            Actor.OnHit( type, hitPos, posZ );
        }

        /// <summary>
        /// Plays each effect of the attack from this unit on the target, at the target's place.
        /// </summary>
        public void CastEffect( EffectData effectData, IEffectTarget target, float z = 0 )
        {
            EffectBase effect = EffectBase.Create( effectData );
            effect.Enter( this, target, target.Position, z );
            effect.Finish();
        }

        /// <summary>
        /// A dead unit's actor is ticked by ActorManager while its death plays.
        /// </summary>
        public virtual void Update( float dt )
        {
            if ( !mIsDead )
            {
                Actor.DoUpdate( dt );
            }
        }

        public virtual void Die()
        {
            if ( mIsDead )
            {
                return;
            }
            mIsDead = true;
            Actor.Die();
        }

        public virtual void Destroy()
        {
            Actor.Destroy();
        }
        #endregion

        #region data_member
        protected SpaceInfo mPosition;
        protected bool mIsDead;
        #endregion
    }
}
