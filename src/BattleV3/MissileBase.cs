using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// A missile in flight from its start to the hit position at its speed, on an arc as high as
    /// heightFactor times its length. On arrival it hits its target, unless the target died.
    /// </summary>
    public class MissileBase
    {
        public MissileBase( MissileConfigData config, SpaceInfo from, IEffectTarget target, SpaceInfo hitPos, float z )
        {
            mConfig = config;
            mFrom = from;
            mTarget = target;
            mHitZ = z;
            TargetPos = hitPos;
            CurPos = from;
            CurZ = config.initZ;
            float dx = hitPos.x - from.x;
            float dy = hitPos.y - from.y;
            mLength = Mathf.Sqrt( dx * dx + dy * dy );
        }

        #region public_method
        public SpaceInfo CurPos { get; private set; }
        public SpaceInfo TargetPos { get; private set; }
        public float CurZ { get; private set; }

        public void AttachActor( ActorMissile actor )
        {
            mActor = actor;
            mActor.Init( this );
            mActor.SetScale( mConfig.scale );
        }

        public ActorMissile Actor
        {
            get
            {
                return mActor;
            }
        }

        /// <summary>
        /// Moves the missile on; true once it has arrived and hit.
        /// </summary>
        public bool Update( float dt )
        {
            mFlown += mConfig.speed * dt;
            float t = mLength <= 0 || mConfig.speed <= 0 ? 1 : Mathf.Clamp01( mFlown / mLength );
            CurPos = new SpaceInfo( Mathf.Lerp( mFrom.x, TargetPos.x, t ), Mathf.Lerp( mFrom.y, TargetPos.y, t ) );
            // The arc rises from the launch height and comes down to the hit height.
            CurZ = Mathf.Lerp( mConfig.initZ, mHitZ, t ) + 4 * mConfig.heightFactor * mLength * t * ( 1 - t );
            if ( null != mActor )
            {
                mActor.SynchPos( CurPos, CurZ );
            }
            if ( t < 1 )
            {
                return false;
            }

            if ( !mTarget.IsDead )
            {
                mTarget.OnHit( mConfig.effectData.type, TargetPos, mHitZ );
            }
            return true;
        }
        #endregion

        #region data_member
        MissileConfigData mConfig;
        SpaceInfo mFrom;
        IEffectTarget mTarget;
        float mHitZ;
        float mLength;
        float mFlown;
        ActorMissile mActor;
        #endregion
    }
}
