namespace BattleV3
{
    /// <summary>
    /// Builds the display of each kind of fighter and finds what a fighter's attack hits.
    /// </summary>
    public static class SquadCreater
    {
        public static IFighterDisplay CreateFighterDisplay( FighterType type )
        {
            switch ( type )
            {
                case FighterType.Wall:
                    return new UnitWall();
                case FighterType.Tower:
                    return new UnitTower();
                default:
                    return new SquadTroop();
            }
        }

        /// <summary>
        /// Archers and towers shoot arrows; every other unit strikes at once.
        /// </summary>
        public static EffectData CreateAttackEffect( string troopType )
        {
            EffectData ret = new EffectData();
            if ( troopType == "archer" || troopType == SquadImplementSwitcher.towerPrefabname )
            {
                MissileConfigData missile = new MissileConfigData();
                missile.speed = SquadImplementSwitcher.arrowSpeed;
                missile.scale = UnityEngine.Vector3.one;
                missile.missileActorType = MissileConfigData.MissileActorType.Arrow;
                missile.effectData = new EffectData();
                missile.effectData.type = EffectData.EffectType.CREATE_MISSLE;
                ret.type = EffectData.EffectType.CREATE_MISSLE;
                ret.data = missile;
            }
            else
            {
                ret.type = EffectData.EffectType.INSTANT_DAMAGE;
            }
            return ret;
        }

        /// <summary>
        /// The display of a fighter of the playing battle, or null when it has none.
        /// </summary>
        public static IFighterDisplay GetFighterDisplay( int fighterId )
        {
            FighterManager fighterMgr = BattlePlayer.Instance.FighterManager;
            Fighter fighter = null == fighterMgr ? null : fighterMgr.GetFighter( fighterId );
            return null == fighter ? null : fighter.Display;
        }

        /// <summary>
        /// What of a fighter's display takes a hit: a living soldier of a squad, or the tower or
        /// wall itself while it stands.
        /// </summary>
        public static IEffectTarget GetHitTarget( IFighterDisplay display )
        {
            SquadTroop squad = display as SquadTroop;
            if ( null != squad )
            {
                return squad.GetHitTarget();
            }
            UnitBase unit = display as UnitBase;
            return null == unit || unit.IsDead ? null : unit;
        }
    }
}
