/*
 * Enums describing fighters: attack directions, facing, attribute kinds, fighter categories,
 * behaviour states and animation kinds.
 */
namespace BattleV3
{
    public enum AttackType
    {
        Front = 0,
        AnotherWay,
        Backstab,
        Shot,
    }

    public enum FaceTo
    {
        Right = 0,
        Left,
    }

    public enum FighterAttrType
    {
        Life = 0,
        Attack,
        Defense,
        AttackSpeed,
        MoveSpeed,
        Range,
        Hit,
        Dodge,
        Crit,
        Impale
    }

    public enum FighterType
    {
        Wall = 0,
        Tower,
        Troop,
        Hero,
        Building
    }

    public enum FighterState
    {
        Idle = 0,
        Moving,
        CastSkill,
        Retreating,
        WinCheer,
        Dead,
        WarStartCheer,
        None,
        Prepare,
        Standby,
        Turn,
    }

    public enum AnimationType
    {
        idle = 0,
        dead,
        running,
        attack,
        cheer,

        /// <summary>
        /// count sits after the last animation (cheer is 4), so its value 5 equals the number of
        /// animation kinds and can size arrays indexed by them.
        /// </summary>
        count
    }
}
