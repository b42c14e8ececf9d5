/*
 * Creates and tears down the battle's visual actors (troops, towers, walls and squads) under one
 * shared root transform. Troop and tower shells are taken from App.GameObjectPool when it has one,
 * and are otherwise built from prefabs that are loaded once and then cached by name. Destroyed
 * actors are cleaned up and handed back to the pool under their GameObject name, so the name an
 * actor carries is the key it returns under. Actors that die with a short animation are held in a
 * delayed-destroy list, which Update ticks each frame and DestroyBattleActors empties.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleV3;

namespace BattleV3
{
    public class ActorManager
    {
        /// <summary>
        /// The root transform becomes the parent of every actor this manager creates.
        /// </summary>
        public ActorManager( Transform actorRoot )
        {
            mBattleActorRoot = actorRoot;
        }

        /// <summary>
        /// Ticks only the actors in the delayed-destroy list, so their death animations advance
        /// until they remove themselves.
        /// </summary>
        public void Update( float dt )
        {
            for ( int i = 0; i < mDelayedDestroyActors.Count; ++i )
            {
                mDelayedDestroyActors[i].DoUpdate( dt );
            }
        }

        public void Destroy()
        {
            DestroyBattleActors();
        }

        /// <summary>
        /// Builds a troop shell plus its role visual. A pooled shell may still hold its role from
        /// earlier use, in which case the role step is skipped.
        /// </summary>
        public ActorTroop CreateTroopActor( string roleTypeName, bool isHuman )
        {
            string uiActorName = BattleConfig.GetActorShellResName( roleTypeName, isHuman );
            ActorTroop ret = null;
            GameObject go = App.GameObjectPool.WithdrawGo( uiActorName );
            if ( null != go )
            {
                ret = go.GetComponent<ActorTroop>();
                if ( null == ret ) // 外层GameObject还存在，只是需要重新挂component
                {
                    ret = go.AddComponent<ActorTroop>();
                }
                else
                {
                }
            }
            else
            {
                // Pool miss: instantiate the shell prefab and attach a fresh ActorTroop.
                ret = GameObject.Instantiate( GetActorPrefab( uiActorName ) ).AddComponent<ActorTroop>();
            }

            // Only a new shell, or a reused shell whose component was re-added, lacks a role. Only
            // then is the role prefab instantiated and attached.
            if ( !ret.HasAddRole )
            {
                string roleNameUI = BattleConfig.GetActorRoleResName( roleTypeName, isHuman );
                GameObject troopGO = GameObject.Instantiate( GetActorPrefab( roleNameUI ) ) as GameObject;
                // The first Renderer found under the role gets the shared battle actor material.
                troopGO.GetComponentInChildren<Renderer>().sharedMaterial = BattleViewNew.Instance.BattleActorMat;
                // Instantiate adds a "(Clone)" suffix to the name. Using the prefab name gives the
                // shell a stable name, which DoDestroyBattleActor later uses as its pool key.
                ret.name = GetActorPrefab( uiActorName ).name;
                ret.AddRole( troopGO );
            }

            ret.transform.parent = mBattleActorRoot;
            //setup scale
            ret.gameObject.transform.localScale = new Vector3( 0.4f, 0.4f, 0.4f );
            return ret;
        }

        /// <summary>
        /// Walls are not pooled: each call makes a new "wall_actor" object at the root with a reset
        /// transform.
        /// </summary>
        public ActorWall CreatWallActor()
        {
            ActorWall ret = null;
            GameObject go = new GameObject( "wall_actor" );
            Utils.AddChildAndReset( mBattleActorRoot.gameObject, go );
            
            ret = go.AddComponent<ActorWall>();
            return ret;
        }

        /// <summary>
        /// Towers use the single prefab named SquadImplementSwitcher.towerPrefabname. index picks a
        /// world position from CityBuildingWall.ARROW_POS_LIST and must lie within that list.
        /// </summary>
        public ActorTower CreatTowerActor( int index )
        {
            ActorTower ret = null;
            string resName = SquadImplementSwitcher.towerPrefabname;
            GameObject go = App.GameObjectPool.WithdrawGo( resName );
            if ( go != null )
            {
                ret = go.GetComponent<ActorTower>();
            }
            else
            {
                // New towers are named after resName, so the pool key used on recycle matches the
                // key used by WithdrawGo.
                GameObject goUITower = GameObject.Instantiate( GetActorPrefab( resName ) ) as GameObject;
                goUITower.name = resName;
                ret = goUITower.AddComponent<ActorTower>();
                // The tower's visual is its child named "role".
                ret.AddRole( Utils.FindChild( goUITower, "role" ).gameObject );
            }

            Utils.AddChild( mBattleActorRoot.gameObject, ret.gameObject );
            Transform towerTF = ret.transform;
            towerTF.position = CityBuildingWall.ARROW_POS_LIST[index];
            towerTF.localScale = CityBuildingWall.towerLocalSacle;
            // Rotation is reset because a pooled tower may keep its earlier orientation.
            towerTF.eulerAngles = Vector3.zero;

            return ret;
        }

        /// <summary>
        /// 三板斧 1）删除逻辑单位
        /// </summary>
        /// <param name="actor"></param>
        public void DestroyBattleActor( ActorBase actor )
        {
            // Removing the actor from the delayed list first means a later DestroyBattleActors
            // call will not clean it up a second time.
            mDelayedDestroyActors.Remove( actor );
            DoDestroyBattleActor( actor );
        }

        /// <summary>
        /// 一次性动画，生命周期巧妙的处理
        /// </summary>
        /// <param name="actor"></param>
        public void AddDelayedDestroyActor( ActorBase actor )
        {
            mDelayedDestroyActors.Add( actor );
        }

        /// <summary>
        /// Cleans up and recycles every actor still waiting on a delayed destroy, then empties the
        /// list.
        /// </summary>
        public void DestroyBattleActors()
        {
            for ( int i = 0; i < mDelayedDestroyActors.Count; ++i )
            {
                DoDestroyBattleActor( mDelayedDestroyActors[i] );
            }
            mDelayedDestroyActors.Clear();
        }

        /// <summary>
        /// CleanUp runs before recycling, so the object goes back to the pool already reset.
        /// </summary>
        private void DoDestroyBattleActor( ActorBase actor )
        {
            actor.CleanUp();


            App.GameObjectPool.RecycleGo( actor.gameObject.name, actor.gameObject );

        }

        /// <summary>
        /// Returns the cached prefab for the name. On a miss it calls App.ResMgr.Load and caches
        /// whatever the success callback assigned to ret. A load error throws a UnityException from
        /// the error callback.
        /// </summary>
        private GameObject GetActorPrefab( string prefabName )
        {
            GameObject ret = null;

            if ( !cachedPrefabs.TryGetValue( prefabName, out ret ) )
            {
                App.ResMgr.Load<GameObject>( prefabName, delegate( GameObject prefab ) {
                    ret = prefab;
                }, delegate( string err ) {
                    throw new UnityException( err );
                } 
                );
                cachedPrefabs.Add( prefabName, ret );
            }
          
            return ret;
        }

        /// <summary>
        /// Squad actors get an empty GameObject under the root, and the SquadActor wraps its
        /// transform together with the squad data.
        /// </summary>
        public SquadActor CreateSquadActor( SquadTroop squadTroop )
        {
            GameObject go = new GameObject();
            go.transform.SetParent( mBattleActorRoot );

            SquadActor ret = new SquadActor( go.transform, squadTroop );
            return ret;
        }

        #region data_member

        Transform mBattleActorRoot = null;
        /// <summary>
        /// Prefabs keyed by resource name, filled on the first request for each name.
        /// </summary>
        Dictionary<string, GameObject> cachedPrefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// Actors whose destruction waits on an animation; they are added by AddDelayedDestroyActor
        /// and ticked in Update.
        /// </summary>
        List<ActorBase> mDelayedDestroyActors = new List<ActorBase>();
        #endregion
    }
}
