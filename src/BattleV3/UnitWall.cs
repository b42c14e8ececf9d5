using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// The wall of the defended city, fighter and display in one: it takes the smashes and arrows
    /// of the attackers.
    /// </summary>
    public class UnitWall : UnitBase, IFighterDisplay
    {
        #region public_method
        public void Init( FighterData data, FighterInfo info )
        {
            mPosition = new SpaceInfo( info.Position.x, info.Position.y );
            mActor = SquadImpManager.Instance.ActorMgr.CreatWallActor();
            Actor = mActor;
            mActor.SetWallUnit( this );
        }

        public void OnPosChange( Vector2 pos )
        {
        }

        public void OnAttrChange( FighterAttr attr )
        {
        }

        public void OnStateChange( FighterState state, Instruction ins )
        {
            if ( state == FighterState.Dead )
            {
                Die();
            }
        }

        public void OnUpdate( float dt )
        {
            Update( dt );
        }
        #endregion

        #region data_member
        ActorWall mActor;
        #endregion
    }
}
