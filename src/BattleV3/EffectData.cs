/*
 * Plain configuration data for battle effects, missiles and skills, and static tuning values for
 * squad behaviour. EffectData pairs an effect type with a payload that is not typed. ShootMissile
 * expects a MissileConfigData in it for CREATE_MISSLE. MissileConfigData maps its actor type to a
 * prefab name. SkillConfigData lists the effects a skill applies, along with its timings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleV3
{
    public class EffectData
    {
        public enum EffectType
        {
            INSTANT_DAMAGE,
            CREATE_MISSLE
        }

        public EffectType type;

        /// <summary>
        /// The payload depends on type. For CREATE_MISSLE it is read as MissileConfigData.
        /// </summary>
        public System.Object data;
    }

    public class MissileConfigData
    {
        public enum MissileType
        {
            Parabola
        }

        public enum MissileActorType
        {
            Arrow,
            PosionBubble
        }

        public string PrefabName
        {
            get
            {
                return GetPrefabName(missileActorType);
            }
        }

        /// <summary>
        /// Maps Arrow to "arrow" and PosionBubble to "arrow_z". Any other value returns
        /// string.Empty.
        /// </summary>
        public static string GetPrefabName( MissileActorType type )
        {
            string ret = string.Empty;

            switch( type )
            {
                case MissileActorType.Arrow:
                    ret = "arrow";
                    break;
                case MissileActorType.PosionBubble:
                    ret = "arrow_z";
                    break;
            }

            return ret;
        }

        public float speed;
        public Vector3 scale;
        public float initZ;
        public float heightFactor = 0.25f;
        public MissileType missileType;
        public MissileActorType missileActorType;
        /// <summary>
        /// The effect carried by the missile.
        /// </summary>
        public EffectData effectData;
    }

    public class SkillConfigData
    {
        public enum TargetType
        {
            SINGLE_UNIT
        }

        public TargetType targetType;
        /// <summary>
        /// Effects the skill applies, kept in list order.
        /// </summary>
        public List<EffectData> effectDataList = new List<EffectData>();

        public float performTime;
        public float recoverTime;
        public float cooldownTime;
        public bool isNeedFace;

        /// <summary>
        /// Evaluates to one third.
        /// </summary>
        public const float ArcherRecoverTime = 1.0f / 3.0f;
    }

    public class SquadImplementSwitcher
    {
        /// <summary>
        /// Pool and resource name for every tower, used by ActorManager.CreatTowerActor.
        /// </summary>
        public const string towerPrefabname = "towerman";
        public static int unitTrackCountThreshold = 15;
        public const bool trigger_IgnoreFlockOfTargetSquad = true;

        public static float remotyTroopSiegeMinDis = 2000;
        public static float meleeTroopSiegeMinDis = 2000;

        public static bool meleeAttackSelfPosRandom = true;
        public const int smoothThreshold = 20;

        public static int towerTrackTargetMaxCount = 2;

        public static float wallSiegeYMaxFactor = 0.40f;

        public const float flockSeperateDesire_Cavalry = 75;
        public const float flockSeperateDesire_Swordman = 65;
        public const float flockSeperateDesire_Pikeman = 60;
        public const float flockSeperateDesire_Bowman = 55;

        public const bool moveWithFlock = true;

        public const float flockAffectFactorOnMove = 8;
        public const float aiAffectFactorOnMove = 1;
        public const float flockAffectFactorOnFight = 8;
        public const float aiAffectFactorOnFight = 1;

        public const float dogLeashDuration = 5;


        public const float lattice_granularity = 40;

        public const float flockSeperateFactor = 1.5f;

        public const float flockCohesionFactor = 0.3f;

        public static float remoteSiegeWallStepMax = 30;

        public static float arrowSpeed = 1500;

        /// <summary>
        /// Values keyed by troop type name, so lookups must use these exact strings.
        /// </summary>
        public static Dictionary<string , float> troopCheerAnimScalaDuration = new Dictionary<string,float>( )
        {
            {"infantry", 0.8f},
            {"pikeman", 1.1428572f},
            {"cavalry", 1.0f},
            {"archer", 1.0f / 1.4f}
        };
    }
}
