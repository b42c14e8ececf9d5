using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// One soldier of a troop squad. It runs to its place in the squad's block at the squad's
    /// speed, and its actor follows.
    /// </summary>
    public class UnitTroop : UnitBase
    {
        public UnitTroop( SquadTroop squad, ActorTroop actor, SpaceInfo pos )
        {
            Squad = squad;
            mActor = actor;
            Actor = actor;
            mPosition = pos;
            mTarget = pos;
            mActor.SetLogicPos( pos );
        }

        #region public_method
        public SquadTroop Squad { get; private set; }

        public SquadTroop TroopSquad
        {
            get
            {
                return Squad;
            }
        }

        /// <summary>
        /// How much of its full speed the unit ran in the last update, from 0 to 1.
        /// </summary>
        public float RealSpeedPercent { get; private set; }

        public void MoveTo( SpaceInfo target )
        {
            mTarget = target;
        }

        public void PlayAnimation( AnimationType type )
        {
            if ( !mIsDead )
            {
                mActor.PlayAnimation( type, 1 );
            }
        }

        /// <summary>
        /// Faces a logic point.
        /// </summary>
        public void FaceTo( SpaceInfo pos )
        {
            float dx = pos.x - mPosition.x;
            float dy = pos.y - mPosition.y;
            if ( dx != 0 || dy != 0 )
            {
                mActor.SetLogicAngle( SpaceInfo.AngleFromOffset( dx, dy ) );
            }
        }

        /// <summary>
        /// A dead soldier's actor recycles itself once its death has played.
        /// </summary>
        public override void Destroy()
        {
            if ( !mIsDead )
            {
                base.Destroy();
            }
        }

        public override void Update( float dt )
        {
            if ( !mIsDead )
            {
                UpdateMove( dt );
            }
            base.Update( dt );
        }
        #endregion

        #region private_method
        private void UpdateMove( float dt )
        {
            SpaceInfo.Offset off = new SpaceInfo.Offset( mTarget.x - mPosition.x, mTarget.y - mPosition.y );
            float length = Mathf.Sqrt( off.x * off.x + off.y * off.y );
            if ( length <= 0 )
            {
                if ( RealSpeedPercent > 0 )
                {
                    RealSpeedPercent = 0;
                    mActor.OnStopMove();
                }
                return;
            }

            // A squad without speed puts its units straight on their places.
            float maxStep = Squad.MoveSpeed * dt;
            if ( maxStep <= 0 || maxStep >= length )
            {
                RealSpeedPercent = maxStep > 0 ? length / maxStep : 1;
            }
            else
            {
                off.Limit( maxStep );
                RealSpeedPercent = 1;
            }
            FaceTo( mTarget );
            mPosition = new SpaceInfo( mPosition.x + off.x, mPosition.y + off.y );
            mActor.SetLogicPos( mPosition );
            mActor.OnUnitMove();
        }
        #endregion

        #region data_member
        ActorTroop mActor;
        SpaceInfo mTarget;
        #endregion
    }
}
