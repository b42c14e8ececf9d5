/*
 * Drives a fighting troop's visuals: it attaches the role, tints it, and plays the on-hit effect
 * and the cavalry dust effect. It also handles death. Die picks one of two death styles, plays the
 * dead animation and asks for a delayed destroy of 0.5 seconds. While that delay runs, the
 * ActorManager's Update reaches DoUpdate, which moves the body in the flung case. When the delay
 * is used up, DoDestroy hands the actor back to the ActorManager, which calls CleanUp and returns
 * the object to the pool. CleanUp clears the destroy flag, so a pooled troop can die again.
 */
using UnityEngine;
using BattleV3;


/// <summary>
/// Component on a role prefab that lists its animator and body sprites. ActorTroop.AddRole reads it
/// and then removes it.
/// </summary>
public class TroopActorRoleInfo : MonoBehaviour
{
    public Animator animator;
    public SpriteRenderer[] bodyRenders;
};

namespace BattleV3
{
    public class ActorTroop : ActorDynamic
    {
        public GameObject mShadow = null;
        public GameObject mEffectRoot = null;

        private Transform mRole;

        public SpriteRenderer[] mBodyRenders = null;

        /// <summary>
        /// Holds the unit weakly, so this actor does not keep a dead unit alive. OnUnitMove checks
        /// IsAlive before using it.
        /// </summary>
        private System.WeakReference mUnitRef = null;
        private EffectPlaySingle mOnHitEffect;
        private EffectPlaySingle mDustEffect;

        #region public_method
        public bool HasAddRole
        {
            get
            {
                return null != mRole;
            }
        }

        /// <summary>
        /// The shell must contain children named "role_root", "effect_root" and "shadow", and the
        /// role must carry a TroopActorRoleInfo.
        /// </summary>
        public void AddRole( GameObject role )
        {
            GameObject roleRoot = Utils.FindChild( this.gameObject, "role_root" );
            mEffectRoot = Utils.FindChild( this.gameObject, "effect_root" );
            mShadow = Utils.FindChild( this.gameObject, "shadow" );
            TroopActorRoleInfo roleInfo = role.GetComponent<TroopActorRoleInfo>();
            this.mRole = role.transform;
            this.mBodyRenders = roleInfo.bodyRenders;
            // GameObject.Destroy is deferred to the end of the frame, so roleInfo.animator can
            // still be read below.
            GameObject.Destroy( roleInfo );
            Utils.AddChildAndReset( roleRoot, role, false, false );

            Init( roleInfo.animator.transform );
        }

        /// <summary>
        /// Requires AddRole first, because it reads mRole and mEffectRoot. Every child of the role
        /// must have a SpriteRenderer.
        /// </summary>
        public void SetTroopUnit( UnitTroop unit ,float HUE)
        {
            mUnitRef = new System.WeakReference( unit );
            int childCount = mRole.childCount;
            Color color = BattleUtil.GetTroopColorByHue( HUE );

            ////setup color
            for( int i=0; i< childCount ; ++i )
            {
                Transform child = mRole.GetChild(i);
                SpriteRenderer sprite = child.GetComponent<SpriteRenderer>();
                sprite.color = color;
            }

            {
                Animator onHit = Utils.FindChild( mEffectRoot, "on_hit" ).GetComponent<Animator>();
                mOnHitEffect = new EffectPlaySingle();
                // The hit effect takes the battle view's standard rotation, so it faces the camera
                // the same way on every troop.
                onHit.transform.rotation = BattleViewNew.Instance.StandardRotate.rotation;
                mOnHitEffect.Init( onHit, "spread", onHit.gameObject );
            }
            //骑兵尘土
            if( unit.TroopSquad.TroopType ==  "cavalry" && unit.TroopSquad.IsHuman )
            {
                GameObject GODust = Utils.FindChild(mEffectRoot, "cavalry_dust").gameObject;
                Animator aniDust = GODust.GetComponentInChildren<Animator>();
                mDustEffect = new EffectPlaySingle();
                mDustEffect.Init( aniDust, "dust", GODust );
            }
           
        }

        public override void OnHit( EffectData.EffectType hitType, SpaceInfo hitPos, float z = 0 )
        {
            base.OnHit( hitType, hitPos, z );
            // SpaceInfo.Invalid leaves the effect at its current local position.
            mOnHitEffect.Play( SpaceInfo.Invalid, 0 , float.MinValue);
        }

       

        public override void DoUpdate( float dt )
        {
            base.DoUpdate( dt );
            UpdateDelayedDestroy( dt );
        }

        /// <summary>
        /// aspect2d is in radians. Adding PI points the dust the opposite way, so for example 0
        /// becomes a z rotation of 180 degrees.
        /// </summary>
        protected override void OnRotateChange( float aspect2d )
        {
            if ( mDustEffect != null )
            {
                mDustEffect.SetRotation( Quaternion.Euler( 0, 0, (aspect2d + Mathf.PI) * Mathf.Rad2Deg ) );
            }
        }

        /// <summary>
        /// If a delayed destroy is already pending, this call does nothing and the pending timer
        /// finishes the job.
        /// </summary>
        public override void Destroy()
        {
            if( mWillBeDestroyed)
            {
                return;
            }
            mEffectRoot.SetActive( false );

            DoDestroy();
           
        }

        /// <summary>
        /// Dust plays only while the squad is in the Moving state and the unit moves at 60% or more
        /// of its speed. Otherwise it stops. EffectPlaySingle ignores Play while the effect is
        /// already playing.
        /// </summary>
        public void OnUnitMove()
        {
            if ( null == mDustEffect || null == mUnitRef || !mUnitRef.IsAlive )
            {
                return;
            }
           

            UnitTroop unit = mUnitRef.Target as UnitTroop;
            

            if ( unit.Squad.CurState != FighterState.Moving || unit.RealSpeedPercent < 0.6f )
	        {
		        mDustEffect.Stop();
                
	        }else
            {
                mDustEffect.Play( SpaceInfo.Invalid, 0, UnityEngine.Random.Range( 0f, 1f ) );
                
            }
           
        }

        public void OnStopMove()
        {
            if ( null == mDustEffect )
            {
                return;
            }

            mDustEffect.Stop();
        }
        #endregion public_method end

        #region private_method
        private void DoDestroy()
        {
            SquadImpManager.Instance.ActorMgr.DestroyBattleActor( this );
        }

        /// <summary>
        /// Runs at most once per life: the flag blocks a second call until CleanUp clears it.
        /// </summary>
        protected void DoDelayedDestroy( float delayTime )
        {
            if ( this.mWillBeDestroyed )
            {
                return;
            }

            mWillBeDestroyed = true;
            SquadImpManager.Instance.ActorMgr.AddDelayedDestroyActor( this );
            mDelayTime = delayTime;
            mDelayTotalTime = delayTime;
        }

        /// <summary>
        /// Counts down the delay and moves the flung body. Once the remaining time drops below
        /// zero, DoDestroy runs.
        /// </summary>
        protected void UpdateDelayedDestroy( float dt )
        {
            if ( !this.mWillBeDestroyed )
            {
                return;
            }

            mDelayTime -= dt;
            DoFlayDead();
            if ( mDelayTime < 0 )
            {
                DoDestroy();
            }
        }

        public override void Die()
        {

            // Random.Range on ints excludes the upper bound, so the roll is 1 to 99. Values 1 to
            // 79 choose the flung death, about 80% of the time.
            mIsFlayDead = UnityEngine.Random.Range(1, 100) < 80 ? true: false;

            if ( !mIsFlayDead )
            {
                // The fallen pose uses one of the orientations 0 to 6 and a random z tilt between
                // -22.5 and 45 degrees.
                mOrient = (Orientation)UnityEngine.Random.Range( 0, 7 );
                mRotateZ = UnityEngine.Random.Range( -22.5f , 45f);
                

            }else
            {
                mFlayDeadFromPos = GetTfPosition();
                mFlayDeadTargetPos = mFlayDeadFromPos;
                // The body is thrown 0.5 units back against its facing angle, mLogicAngle. The
                // shadow's world height is kept so that it can stay on the ground.
                mFlayDeadTargetPos.x -= (float)System.Math.Cos( mLogicAngle ) * 0.5f;
                mFlayDeadTargetPos.y -= (float)System.Math.Sin( mLogicAngle ) * 0.5f;
                mShadowOriHeight = mShadow.transform.position.y;
            }
            DoSetRotate();
           


            PlayAnimation( AnimationType.dead, 1 );
            DoDelayedDestroy( 0.5f );
            mEffectRoot.SetActive( false );

          
        }

        /// <summary>
        /// Moves linearly from the start point to the target over the delay and lifts z in a tent
        /// shape. With a 0.5 second delay, z is offset by 0 at the start, by -0.3 at 0.25 seconds
        /// left, and by 0 again at the end.
        /// </summary>
        void DoFlayDead() 
        {
            if ( !mIsFlayDead )
            {
                return;
            }

            Vector3 currentPos = Vector3.Lerp(mFlayDeadFromPos, mFlayDeadTargetPos, 1 - mDelayTime / mDelayTotalTime);

            currentPos.z -= Mathf.Lerp(0, 0.3f, 1 - (Mathf.Abs(mDelayTotalTime / 2 - mDelayTime)) / (mDelayTotalTime / 2)); 
            SetTfPosition( currentPos );

            //keep shadow height;

            Vector3 shadowPos = this.mShadow.transform.position;
            // The shadow's world y is pinned to where it started, so only the body appears to
            // leave the ground.
            shadowPos.y = mShadowOriHeight;
            this.mShadow.transform.position = shadowPos;
        }

        /// <summary>
        /// Puts a pooled troop back into a usable state. The destroy flag and the effect root are
        /// reset, and after a flung death the shadow height is restored.
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
            mWillBeDestroyed = false;

            mEffectRoot.SetActive(true);

            mOnHitEffect.OnDestroy();
            if ( mIsFlayDead )
            {
                Vector3 shadowPos = this.mShadow.transform.position;
                shadowPos.y = mShadowOriHeight;
                this.mShadow.transform.position = shadowPos;
            }

            if ( mDustEffect != null )
            {
                mDustEffect.OnDestroy();
            }
           
        }
        #endregion

        #region data_member
        
        private bool mWillBeDestroyed = false;

        private float mDelayTotalTime;
        private float mDelayTime;
        
        bool mIsFlayDead = false;
        Vector3 mFlayDeadTargetPos;
        Vector3 mFlayDeadFromPos;
        float mShadowOriHeight;

        #endregion
    }
}
