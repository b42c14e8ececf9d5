using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// Holds the actor and missile managers of the battle field, on the actor root the battle
    /// player builds under. It is made on first use and ticks the actors it keeps (deaths still
    /// playing) and the missiles in flight each frame.
    /// </summary>
    public class SquadImpManager : MonoBehaviour
    {
        public static SquadImpManager Instance
        {
            get
            {
                if ( null == mInstance )
                {
                    Transform root = BattlePlayer.Instance.ActorRoot;
                    mInstance = root.gameObject.AddComponent<SquadImpManager>();
                    mInstance.Init( root );
                }
                return mInstance;
            }
        }

        public ActorManager ActorMgr { get; private set; }
        public MissileMgr MissileMgr { get; private set; }

        /// <summary>
        /// Hit and dust effects play only while this is set.
        /// </summary>
        public bool ShowBattleEffect { get; set; }

        void Init( Transform root )
        {
            ActorMgr = new ActorManager( root );
            MissileMgr = new MissileMgr( root );
            ShowBattleEffect = true;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            MissileMgr.Update( dt );
            ActorMgr.Update( dt );
        }

        void OnDestroy()
        {
            MissileMgr.Destroy();
            ActorMgr.Destroy();
            if ( mInstance == this )
            {
                mInstance = null;
            }
        }

        static SquadImpManager mInstance;
    }
}
