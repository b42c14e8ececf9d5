using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// An arrow tower of the defended city, fighter and display in one: it stands on its place on
    /// the wall and shoots arrows at its target.
    /// </summary>
    public class UnitTower : UnitBase, IFighterDisplay
    {
        #region public_method
        public void Init( FighterData data, FighterInfo info )
        {
            mPosition = new SpaceInfo( info.Position.x, info.Position.y );
            mActor = SquadImpManager.Instance.ActorMgr.CreatTowerActor( TowerIndex( info.Position ) );
            Actor = mActor;
            mActor.SetTowerUnit( this, BattleUtil.SquadHUE( false ) );
            mAttackEffect = SquadCreater.CreateAttackEffect( SquadImplementSwitcher.towerPrefabname );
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
                return;
            }
            if ( state != FighterState.CastSkill || mIsDead )
            {
                mActor.PlayAnimation( AnimationType.idle, 1 );
                return;
            }
            mActor.PlayAnimation( AnimationType.attack, 1 );
            CastSkillInstruction cast = ins as CastSkillInstruction;
            IEffectTarget target = null == cast ? null : SquadCreater.GetHitTarget( SquadCreater.GetFighterDisplay( cast.TargetID ) );
            if ( null != target )
            {
                CastEffect( mAttackEffect, target );
            }
        }

        public void OnUpdate( float dt )
        {
            Update( dt );
        }
        #endregion

        #region private_method
        /// <summary>
        /// The tower's place on the wall, found from its logic position among the tower places.
        /// </summary>
        private static int TowerIndex( Vector2 pos )
        {
            for ( int i = 0; i < BattleConfig.TowerPosX.Length; ++i )
            {
                if ( BattleConfig.TowerPosX[i] == pos.x && BattleConfig.TowerPosY[i] == pos.y )
                {
                    return i;
                }
            }
            return 0;
        }
        #endregion

        #region data_member
        ActorTower mActor;
        EffectData mAttackEffect;
        #endregion
    }
}
