using System.Collections.Generic;
using UnityEngine;

namespace BattleV3
{
    /// <summary>
    /// The display of a troop fighter: a block of soldiers that follows the fighter's position,
    /// plays its state (run, attack, cheer, die) and loses soldiers as the fighter loses life.
    /// </summary>
    public class SquadTroop : IFighterDisplay
    {
        /// <summary>
        /// The block shows at most this many soldiers, in rows of UNITS_PER_ROW.
        /// </summary>
        const int MAX_UNIT_COUNT = 9;
        const int UNITS_PER_ROW = 3;
        const float UNIT_SPACING = 40;

        #region public_method
        public string TroopType { get; private set; }
        public bool IsHuman { get; private set; }
        public bool IsAttacker { get; private set; }
        public FighterState CurState { get; private set; }

        /// <summary>
        /// Logic units a second.
        /// </summary>
        public float MoveSpeed { get; private set; }

        public List<UnitTroop> Units
        {
            get
            {
                return mUnits;
            }
        }

        public void Init( FighterData data, FighterInfo info )
        {
            TroopType = data.TroopType;
            IsHuman = data.IsHuman;
            IsAttacker = data.FactionID == BattleConfig.FACTION_ATTACKER;
            CurState = FighterState.Idle;
            MoveSpeed = info.Attr.Get( FighterAttrType.MoveSpeed );
            mFullLife = info.Attr.Get( FighterAttrType.Life );
            mCenter = new SpaceInfo( info.Position.x, info.Position.y );
            mAttackEffect = SquadCreater.CreateAttackEffect( TroopType );

            ActorManager actorMgr = SquadImpManager.Instance.ActorMgr;
            mActor = actorMgr.CreateSquadActor( this );
            mActor.SetPosition( mCenter );

            float hue = BattleUtil.SquadHUE( IsAttacker );
            int count = Mathf.Clamp( data.TroopQuantity, 1, MAX_UNIT_COUNT );
            for ( int i = 0; i < count; ++i )
            {
                ActorTroop actor = actorMgr.CreateTroopActor( TroopType, IsHuman );
                UnitTroop unit = new UnitTroop( this, actor, SlotPos( i ) );
                actor.SetTroopUnit( unit, hue );
                // Attackers face the defenders on their right, defenders face left.
                actor.SetLogicAngle( IsAttacker ? 0 : Mathf.PI );
                mUnits.Add( unit );
            }
        }

        public void OnPosChange( Vector2 pos )
        {
            mCenter = new SpaceInfo( pos.x, pos.y );
            mActor.SetPosition( mCenter );
            for ( int i = 0; i < mUnits.Count; ++i )
            {
                mUnits[i].MoveTo( SlotPos( i ) );
            }
        }

        /// <summary>
        /// Soldiers fall from the back of the block as the fighter's life drops: the block keeps
        /// one soldier for each share of its starting life still left, rounded up.
        /// </summary>
        public void OnAttrChange( FighterAttr attr )
        {
            if ( mFullLife <= 0 )
            {
                return;
            }
            float life = Mathf.Max( 0, attr.Get( FighterAttrType.Life ) );
            int alive = Mathf.CeilToInt( mUnits.Count * life / mFullLife );
            for ( int i = mUnits.Count - 1; i >= alive; --i )
            {
                mUnits[i].Die();
            }
        }

        public void OnStateChange( FighterState state, Instruction ins )
        {
            CurState = state;
            switch ( state )
            {
                case FighterState.Moving:
                case FighterState.Turn:
                case FighterState.Retreating:
                    PlayAnimation( AnimationType.running );
                    break;
                case FighterState.CastSkill:
                    CastSkill( ins as CastSkillInstruction );
                    break;
                case FighterState.WinCheer:
                case FighterState.WarStartCheer:
                    PlayAnimation( AnimationType.cheer );
                    break;
                case FighterState.Dead:
                    for ( int i = 0; i < mUnits.Count; ++i )
                    {
                        mUnits[i].Die();
                    }
                    break;
                default:
                    PlayAnimation( AnimationType.idle );
                    break;
            }
        }

        public void OnUpdate( float dt )
        {
            for ( int i = 0; i < mUnits.Count; ++i )
            {
                mUnits[i].Update( dt );
            }
        }

        /// <summary>
        /// A living soldier to be hit, or null when none is left.
        /// </summary>
        public IEffectTarget GetHitTarget()
        {
            for ( int i = 0; i < mUnits.Count; ++i )
            {
                if ( !mUnits[i].IsDead )
                {
                    return mUnits[i];
                }
            }
            return null;
        }

        public void Destroy()
        {
            for ( int i = 0; i < mUnits.Count; ++i )
            {
                mUnits[i].Destroy();
            }
            mUnits.Clear();
            mActor.Destroy();
        }
        #endregion

        #region private_method
        private void PlayAnimation( AnimationType type )
        {
            for ( int i = 0; i < mUnits.Count; ++i )
            {
                mUnits[i].PlayAnimation( type );
            }
        }

        /// <summary>
        /// Each living soldier attacks a living unit of the target, which takes the hit.
        /// </summary>
        private void CastSkill( CastSkillInstruction ins )
        {
            PlayAnimation( AnimationType.attack );
            if ( null == ins )
            {
                return;
            }
            IFighterDisplay target = SquadCreater.GetFighterDisplay( ins.TargetID );
            for ( int i = 0; i < mUnits.Count; ++i )
            {
                IEffectTarget hitTarget = SquadCreater.GetHitTarget( target );
                if ( mUnits[i].IsDead || null == hitTarget )
                {
                    continue;
                }
                mUnits[i].FaceTo( hitTarget.Position );
                mUnits[i].CastEffect( mAttackEffect, hitTarget );
            }
        }

        /// <summary>
        /// The place of soldier index in the block, rows behind the squad's position.
        /// </summary>
        private SpaceInfo SlotPos( int index )
        {
            int row = index / UNITS_PER_ROW;
            int col = index % UNITS_PER_ROW;
            float back = IsAttacker ? -1 : 1;
            return new SpaceInfo( mCenter.x + back * row * UNIT_SPACING, mCenter.y + ( col - 1 ) * UNIT_SPACING );
        }
        #endregion

        #region data_member
        List<UnitTroop> mUnits = new List<UnitTroop>();
        SquadActor mActor;
        SpaceInfo mCenter;
        float mFullLife;
        EffectData mAttackEffect;
        #endregion
    }
}
