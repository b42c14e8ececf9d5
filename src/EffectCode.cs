/*
 * Enums nested in a static class that describe skill effects: which stat an effect raises, whether
 * its value is a percentage or a plain amount, which squads it targets, which troop types it
 * filters, and the battle kind and stage that trigger it.
 */
using System;

public static class SkillFinalInfoDef
{ 
    public enum EffectCode
    {
        /// <summary>
        /// Every enum in this class uses -1 for UNKNOWN, and here the real codes start at 1, so a
        /// zero value names no effect.
        /// </summary>
        UNKNOWN = -1,
        INCREATE_ATK = 1,
        INCREATE_DEF = 2,
        INCREATE_HP = 3,
        INCREATE_MOVE_SPEED = 4,
        INCREATE_ATK_SPEED = 5,
        INCREATE_ATK_RANGE = 6,
        INCREATE_COLLECT_SPEED = 7,
        INCREATE_MARCH_SPEED = 8,
        INCREATE_MARCH_LOAD = 9,
        INCREATE_HIT = 10,
        INCREATE_DODGE = 11,
        INCREATE_CRIT = 12,
        INCREATE_IMPALE = 13,
    }

    public enum ValueType
    {
        UNKNOWN = -1,
        /// <summary>
        /// PERCENTAGE is 0, so an unset ValueType defaults to PERCENTAGE rather than UNKNOWN.
        /// </summary>
        PERCENTAGE = 0,
        PLAIN = 1
    }

    public enum TargetType
    {
        UNKNOWN = -1,

        SELF_SQUAD = 1,
        SELF_ALL_SQUAD = 2,
        ENEMY_SQUAD = 3,
        ENEMY_ALL_SQUAD = 4,
    }

    public enum TroopTypeFilter
    {
        UNKNOWN = -1,

        INFANTRY = 1,
        PIKEMAN = 2,
        CAVALRY = 3,
        ARCHER = 4,
        MANGONEL = 5,
        ARROW_TOWER = 6,
        DEFENCE_WALL = 7,
    }

    public enum TriggerCondition
    {
        UNKNOWN = -1,
        /// <summary>
        /// ALL is 0 and distinct from UNKNOWN at -1.
        /// </summary>
        ALL = 0,
        CITY_PVP_ATTACK = 1,
        CITY_PVP_DEFENCE = 2,
        PVE_ATTACK = 3,
        RESOURCE_PVP = 4,
    }

    public enum TriggerStage
    {
        UNKNOWN = -1,
        BEFORE_BATTLE = 1,
        IN_BATTLE = 2,
    }
}
