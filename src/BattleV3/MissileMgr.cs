/*
 * Keeps every missile in flight, steps them each frame and moves their actors to and from the
 * shared GameObject pool. CreateMissile adds a missile, and also an actor unless the battle is
 * forwarding. Update removes a missile once its own Update returns true and recycles its actor,
 * while Destroy recycles all actors at once. The actor's GameObject name is the pool key, so
 * CreateActor and RecycleActor must agree on it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// Flies the missiles of the battle field and pools their actors by prefab name.
    /// </summary>
    public class MissileMgr
    {
        public MissileMgr( Transform missileRoot )
        {
            // Every actor CreateActor hands out is parented under this root.
            mMissileRoot = missileRoot;
        }

        #region public_method
        public void CreateMissile( MissileConfigData config, SpaceInfo from, IEffectTarget target, SpaceInfo hitPos, float z )
        {
            MissileBase missile = new MissileBase( config, from, target, hitPos, z );
            // While forwarding, the missile flies unseen.
            if ( !BattlePlayer.Instance.IsForwarding )
            {
                missile.AttachActor( CreateActor( config.PrefabName ) );
            }
            mMissiles.Add( missile );
        }

        public void Update( float dt )
        {
            // Walks backward so RemoveAt(i) only shifts missiles already visited; with three
            // missiles, removing index 2 leaves indices 0 and 1 in place for the next passes.
            for ( int i = mMissiles.Count - 1; i >= 0; --i )
            {
                MissileBase missile = mMissiles[i];
                if ( missile.Update( dt ) )
                {
                    mMissiles.RemoveAt( i );
                    // Missiles made while forwarding have no actor; RecycleActor returns early for
                    // them.
                    RecycleActor( missile );
                }
            }
        }

        public void Destroy()
        {
            for ( int i = 0; i < mMissiles.Count; ++i )
            {
                RecycleActor( mMissiles[i] );
            }
            mMissiles.Clear();
        }
        #endregion

        #region private_method
        private ActorMissile CreateActor( string prefabName )
        {
            // A pooled object keeps the name it was recycled under, so only a fresh instance needs
            // renaming below.
            GameObject go = App.GameObjectPool.WithdrawGo( prefabName );
            if ( null == go )
            {
                GameObject prefab = null;
                App.ResMgr.Load<GameObject>( prefabName, delegate( GameObject obj ) {
                    prefab = obj;
                }, delegate( string err ) {
                    throw new UnityException( err );
                } );
                go = GameObject.Instantiate( prefab );
                // The name is the pool key on recycle.
                go.name = prefabName;
            }
            ActorMissile actor = go.GetComponent<ActorMissile>();
            if ( null == actor )
            {
                actor = go.AddComponent<ActorMissile>();
            }
            // Passing false for worldPositionStays keeps the prefab's local transform under the
            // root.
            go.transform.SetParent( mMissileRoot, false );
            actor.SetActive( true );
            return actor;
        }

        private void RecycleActor( MissileBase missile )
        {
            ActorMissile actor = missile.Actor;
            if ( null == actor )
            {
                return;
            }
            actor.CleanUp();
            actor.SetActive( false );
            App.GameObjectPool.RecycleGo( actor.gameObject.name, actor.gameObject );
        }
        #endregion

        #region data_member
        Transform mMissileRoot;
        List<MissileBase> mMissiles = new List<MissileBase>();
        #endregion
    }
}
