using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// The squad's own object under the actor root, at the squad's position: what belongs to the
    /// whole squad rather than to one soldier hangs under it.
    /// </summary>
    public class SquadActor
    {
        public SquadActor( Transform root, SquadTroop squadTroop )
        {
            mRoot = root;
            mRoot.name = "squad_" + squadTroop.TroopType;
        }

        public Transform Root
        {
            get
            {
                return mRoot;
            }
        }

        public void SetPosition( SpaceInfo pos )
        {
            mRoot.localPosition = BattleUtil.LogicPos2ActorPos( pos.x, pos.y );
        }

        /// <summary>
        /// Squad actors are not pooled, so the object goes with the squad.
        /// </summary>
        public void Destroy()
        {
            GameObject.Destroy( mRoot.gameObject );
        }

        Transform mRoot;
    }
}
