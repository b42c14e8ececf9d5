using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// The eight screen directions an actor can lie or face in, counter-clockwise from the right.
    /// </summary>
    public enum Orientation
    {
        Right = 0,
        RightUp,
        Up,
        LeftUp,
        Left,
        LeftDown,
        Down,
        RightDown,
    }

    /// <summary>
    /// An actor that moves, turns and plays its role's animations.
    /// </summary>
    public class ActorDynamic : ActorBase
    {
        #region public_method
        public AnimationType CurAnimation
        {
            get
            {
                return mCurAnimation;
            }
        }

        /// <summary>
        /// Places the actor at a logic position; z lifts it off the ground.
        /// </summary>
        public void SetLogicPos( SpaceInfo pos, float z = 0 )
        {
            SetTfPosition( BattleUtil.LogicPos2ActorPos( pos.x, pos.y, z ) );
        }

        /// <summary>
        /// Turns the actor to a logic heading in radians. The role is mirrored when it heads left.
        /// </summary>
        public void SetLogicAngle( float angle )
        {
            mLogicAngle = angle;
            float cos = (float)System.Math.Cos( angle );
            if ( null != mAnimRoot && cos != 0 )
            {
                Vector3 scale = mAnimRoot.localScale;
                scale.x = cos < 0 ? -Mathf.Abs( scale.x ) : Mathf.Abs( scale.x );
                mAnimRoot.localScale = scale;
            }
            OnRotateChange( angle );
        }

        public void PlayAnimation( AnimationType type, float speed )
        {
            mCurAnimation = type;
            if ( null == mAnimator )
            {
                return;
            }
            mAnimator.speed = speed;
            mAnimator.Play( type.ToString(), 0, 0 );
        }

        public override void Destroy()
        {
        }

        public override void CleanUp()
        {
            base.CleanUp();
            mOrient = Orientation.Right;
            mRotateZ = 0;
            DoSetRotate();
            mCurAnimation = AnimationType.idle;
        }
        #endregion

        #region protected_method
        /// <summary>
        /// animRoot holds the Animator the actor plays.
        /// </summary>
        protected void Init( Transform animRoot )
        {
            mAnimRoot = animRoot;
            mAnimator = animRoot.GetComponent<Animator>();
            if ( null == mAnimator )
            {
                mAnimator = animRoot.GetComponentInChildren<Animator>();
            }
        }

        protected virtual void OnRotateChange( float aspect2d )
        {
        }

        /// <summary>
        /// Lays the role in its orientation, tilted by mRotateZ degrees.
        /// </summary>
        protected void DoSetRotate()
        {
            if ( null == mAnimRoot )
            {
                return;
            }
            mAnimRoot.localRotation = Quaternion.Euler( 0, 0, (int)mOrient * 45f + mRotateZ );
        }

        protected Vector3 GetTfPosition()
        {
            return this.transform.localPosition;
        }

        protected void SetTfPosition( Vector3 pos )
        {
            this.transform.localPosition = pos;
        }
        #endregion

        #region data_member
        protected Orientation mOrient = Orientation.Right;
        protected float mRotateZ;
        protected float mLogicAngle;

        Transform mAnimRoot;
        Animator mAnimator;
        AnimationType mCurAnimation = AnimationType.idle;
        #endregion
    }
}
