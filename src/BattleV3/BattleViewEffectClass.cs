/*
 * Plays battle animation effects in two ways. EffectPlayMultiple keeps a queue of idle effect
 * instances cloned from one prefab: Play takes a free instance or clones a new one, and the
 * instance returns to the queue when its animation event fires. EffectPlaySingle drives one
 * existing object with a playing flag, so overlapping Play calls are ignored until Stop runs or
 * the animation event fires. Both skip playback while battle effects are hidden or the battle is
 * being fast-forwarded. AnimEventHook links the two classes to the animation clips.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class AnimEventHook : MonoBehaviour
{
	public delegate void AnimFinishCallback( GameObject self );

	public AnimFinishCallback callback;

	/// <summary>
	/// Meant as the target of an animation event. It passes its own GameObject to the callback that
	/// was registered.
	/// </summary>
	public void OnAnimEvent()
	{
        if (callback != null) callback(gameObject);
	}
}

namespace BattleV3
{
    /// <summary>
    /// Because finished instances are reused, several copies of the same effect can play at once
    /// without cloning the prefab each time.
    /// </summary>
    public class EffectPlayMultiple
    {
        GameObject mPrefab;
        string mPrefabName;
        GameObject mEffectRoot;
        Queue<Animator> freeEffects = new Queue<Animator>();
        string mAnimationName;
        Vector3 mEffectScale;

        public void Init( GameObject root, string prefabName, string animationName, int PrepareEffectCount , Vector3 scale)
        {
            mAnimationName = animationName;
            mPrefabName = prefabName;
            // A new empty child of root holds all the instances.
            mEffectRoot = new GameObject();
            Utils.AddChildAndReset( root, mEffectRoot, false, false );
            mEffectScale = scale;
            // Builds the first PrepareEffectCount instances in advance and queues them as free.
            for ( int i = 0; i < PrepareEffectCount; ++i )
            {
                GameObject go = Instantiate();
                freeEffects.Enqueue( go.GetComponent<Animator>() );
            }
        }

        public void Play(SpaceInfo pos , float z = float.MinValue)
        {
            if (!SquadImpManager.Instance.ShowBattleEffect || BattlePlayer.Instance.IsForwarding)
            {
                return;
            }

            Animator animator = GetAnimator();
            animator.gameObject.SetActive( true );
            if ( !pos.IsInvalid )
            {
                // Skipped for an invalid position, so the instance stays where it was last played.
                animator.transform.localPosition = BattleUtil.LogicPos2ActorPos( pos.x, pos.y, z );
            }
            animator.Play( mAnimationName );
        }

        /// <summary>
        /// Runs from the instance's animation event: it hides the instance and queues it for reuse.
        /// </summary>
        protected void OnFinish( GameObject self )
        {
            Animator animator = self.GetComponent<Animator>();
            self.SetActive( false );
            freeEffects.Enqueue(animator);
        }

        /// <summary>
        /// The success callback stores the prefab. A load error throws System.Exception.
        /// </summary>
        private void LoadPrefab()
        {
            App.ResMgr.Load<GameObject>( mPrefabName, delegate( GameObject go ) {
                mPrefab = go;
            }, delegate( string err ) {
                throw new System.Exception( err );
            } );
            
        }

        /// <summary>
        /// The prefab loads on the first clone. Each clone must have an AnimEventHook, because the
        /// hook is used without a check.
        /// </summary>
        protected GameObject Instantiate()
        {
            if ( null == mPrefab )
            {
                LoadPrefab();
            }
            GameObject go = GameObject.Instantiate(mPrefab);
            Utils.AddChild( mEffectRoot, go, false, false );
            go.transform.localScale = mEffectScale;

            AnimEventHook hook = go.GetComponent<AnimEventHook>();
            hook.callback = OnFinish;
            
            return go;
        }

        protected Animator GetAnimator()
        {
            if( freeEffects.Count > 0)
            {
                return freeEffects.Dequeue();
            }
            // When the queue is empty, a new instance is created, so the pool grows with demand.
            return Instantiate().GetComponent<Animator>();
        }

        public void OnDestroy()
        {

        }

    }

    /// <summary>
    /// Because of the playing flag, calling Play again while the effect runs neither restarts nor
    /// repositions it.
    /// </summary>
    public class EffectPlaySingle
    {
        protected Animator mAnimator;
        protected GameObject mGameObject;
        protected Transform mTransform;
        protected string mAnimName;
        protected bool mIsPlay;

        public void Init( Animator ani, string animationName, GameObject obj)
        {
            mAnimator = ani;
            mGameObject = obj;
            mGameObject.SetActive( false );
            mTransform = mGameObject.transform;

            // Without an AnimEventHook, the effect stays visible until Stop is called.
            AnimEventHook hook = mAnimator.GetComponent<AnimEventHook>();
            if ( null != hook )
            {
                hook.callback = this.OnFinish;
            }
            
            mAnimName = animationName;
        }

        protected void OnFinish( GameObject self )
        {
            Stop();
        }

        public void Play(SpaceInfo pos , float startTime , float z = float.MinValue)
        {
            if ( !SquadImpManager.Instance.ShowBattleEffect || BattlePlayer.Instance.IsForwarding )
            {
                return;
            }

            if( mIsPlay )
            {
                return;
            }
            mGameObject.SetActive( true );
            if ( !pos.IsInvalid )
            {
                mTransform.localPosition = BattleUtil.LogicPos2ActorPos( pos.x, pos.y, z );
            }
            mIsPlay = true;
            // Restarts the clip from the beginning on layer 0.
            mAnimator.Play( mAnimName, 0, 0 );
        }

        public void SetRotation( Quaternion qua )
        {
            mTransform.localRotation = qua;
        }

        /// <summary>
        /// Hides the object and clears the flag, so the next Play starts again.
        /// </summary>
        public void Stop()
        {
            if( !mIsPlay )
            {
                return;
            }
            mGameObject.SetActive( false );
            
            mIsPlay = false;
        }

        public void OnDestroy()
        {

        }
    }
}
