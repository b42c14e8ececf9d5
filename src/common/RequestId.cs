/*
 * Defines RequestId, the integer codes for request kinds, as an enum that protobuf-net writes as a
 * varint. Every member's ProtoEnum Value equals its C# constant, and every Name string matches its
 * member name, so the number in code and the number on the wire are the same. To keep
 * compatibility with any peer that exchanges these numbers, leave existing values unchanged.
 * Members sit in numeric blocks, mostly in the 3000s and 4000s, but are declared partly out of
 * order, with gaps, and no member is zero.
 */
using ProtoBuf;


namespace common
{
    /// <summary>
    /// The global:: prefix on each attribute keeps a type or namespace called ProtoBuf inside
    /// common from shadowing the library. The enum declares no base type, so it is int; the largest
    /// value here, 4080, is far inside that range. default(RequestId) is 0, which no member
    /// carries, so a zeroed or unset value prints as "0" and fails Enum.IsDefined.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestId")]
    public enum RequestId
    {
            
      /// <summary>
      /// Values below 128 fit in one varint byte. That covers 1, 2 and 104 to 106; every other
      /// member needs two bytes, since all values here stay under 16384.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SERVICE_MESSAGE", Value=1)]
      SERVICE_MESSAGE = 1,
            
      /// <summary>
      /// This is the only other value under 100. No member uses 3 to 103.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"HEART_BEAT", Value=2)]
      HEART_BEAT = 2,
            
      /// <summary>
      /// 104 to 106 are the only H_ members whose varint is a single byte. Nothing uses 107 to
      /// 1001.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_SPEEDUP_JOB", Value=104)]
      H_PUT_SPEEDUP_JOB = 104,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_INSTNANT_JOB", Value=105)]
      H_PUT_INSTNANT_JOB = 105,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CHAT_MSG", Value=106)]
      H_PUT_CHAT_MSG = 106,
            
      /// <summary>
      /// This block starts at 1002. No member takes 1001 or 1005 to 1049.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_ATTACK_MARCH", Value=1002)]
      H_POST_ATTACK_MARCH = 1002,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_MINING_MARCH", Value=1003)]
      H_POST_MINING_MARCH = 1003,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_RECALL_MARCH_TEAM", Value=1004)]
      H_RECALL_MARCH_TEAM = 1004,
            
      /// <summary>
      /// 1050 to 1052 run contiguously. After 1052, the next value is 2405, declared much further
      /// down.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_DEVICE_REG", Value=1050)]
      H_DEVICE_REG = 1050,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_USER_LOGIN", Value=1051)]
      H_USER_LOGIN = 1051,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CREATE_USER", Value=1052)]
      H_CREATE_USER = 1052,
            
      /// <summary>
      /// This member is declared ahead of the 3000 block but valued at 4001. Enum.GetValues sorts
      /// by magnitude, so it lists after every 3xxx member, not here. No member uses 4000 or 4002
      /// to 4027.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_UPGRADE_BUILDING", Value=4001)]
      H_PUT_UPGRADE_BUILDING = 4001,
            
      /// <summary>
      /// This starts the largest block. As a varint, 3000 splits into its low seven bits, 56, sent
      /// with the continuation bit as 0xB8, then 3000 &gt;&gt; 7 = 23 as 0x17, giving B8 17.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_MAP", Value=3000)]
      H_GET_MAP = 3000,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_RES_LIST", Value=3001)]
      H_GET_RES_LIST = 3001,
            
      /// <summary>
      /// 3002 and 3003 are adjacent, and the block continues without a gap up to 3014.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GATHER_RES", Value=3002)]
      H_GATHER_RES = 3002,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GATHER_RES_ALL", Value=3003)]
      H_GATHER_RES_ALL = 3003,
            
      /// <summary>
      /// 3004 to 3007 are consecutive, and the sequence continues at 3008.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BOOKMARK_LIST", Value=3004)]
      H_GET_BOOKMARK_LIST = 3004,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CREATE_BOOKMARK", Value=3005)]
      H_CREATE_BOOKMARK = 3005,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_UPDATE_BOOKMARK", Value=3006)]
      H_UPDATE_BOOKMARK = 3006,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_DELETE_BOOKMARK", Value=3007)]
      H_DELETE_BOOKMARK = 3007,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_REALM_LIST", Value=3008)]
      H_GET_REALM_LIST = 3008,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_TRAIN_UNIT", Value=3009)]
      H_TRAIN_UNIT = 3009,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_UNIT_LIST", Value=3010)]
      H_UNIT_LIST = 3010,
            
      /// <summary>
      /// 3011 is declared in numeric order, like every member from 3000 to 3014.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CHANGE_REALM", Value=3011)]
      H_CHANGE_REALM = 3011,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_DISSMISS_UNIT", Value=3012)]
      H_DISSMISS_UNIT = 3012,
            
      /// <summary>
      /// 3013 is still inside the contiguous run.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GENERAL_LIST", Value=3013)]
      H_GENERAL_LIST = 3013,
            
      /// <summary>
      /// Nothing is valued 3015, so the next member after 3014 is 3016.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_ENGAGE_GENERAL", Value=3014)]
      H_ENGAGE_GENERAL = 3014,
            
      /// <summary>
      /// This is 3016, the first value after the skipped 3015.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_UPGRADE_GENERAL", Value=3016)]
      H_UPGRADE_GENERAL = 3016,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_UPGRADE_RESEARCH", Value=3017)]
      H_UPGRADE_RESEARCH = 3017,
            
      /// <summary>
      /// The run resumes here from 3016 to 3018.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_RESEARCH_LIST", Value=3018)]
      H_RESEARCH_LIST = 3018,
            
      /// <summary>
      /// No member has 3019 to 3022, so this block begins at 3023.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_PLAYER_ITEM_LIST", Value=3023)]
      H_GET_PLAYER_ITEM_LIST = 3023,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_USE_ITEM", Value=3024)]
      H_USE_ITEM = 3024,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_BUY_ITEM", Value=3025)]
      H_BUY_ITEM = 3025,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SHOP_ITEM_LIST", Value=3026)]
      H_GET_SHOP_ITEM_LIST = 3026,
            
      /// <summary>
      /// 3027 and 3028 end this run. The next member declared is 4028, and the sequence resumes at
      /// 3029 after the 4028 to 4031 group.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_INSTANCE_TRAIN_UNIT", Value=3027)]
      H_INSTANCE_TRAIN_UNIT = 3027,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_INSTANCE_UPGRADE_BUILDING", Value=3028)]
      H_INSTANCE_UPGRADE_BUILDING = 3028,
            
      /// <summary>
      /// 4028 to 4031 are declared between 3028 and 3029. Each sits exactly 1000 above 3028 to
      /// 3031, and the 4000s continue at 4032 further down.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_FREE_UPGRADE_BUILDING", Value=4028)]
      H_FREE_UPGRADE_BUILDING = 4028,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_BUY_AUTOBUILDING", Value=4029)]
      H_BUY_AUTOBUILDING = 4029,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_AUTOBUILDING_STATUS", Value=4030)]
      H_GET_AUTOBUILDING_STATUS = 4030,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_AUTOBUILDING", Value=4031)]
      H_AUTOBUILDING = 4031,
            
      /// <summary>
      /// This picks up the 3000s at 3029, right after the interleaved 4028 to 4031 group.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_QUESTS", Value=3029)]
      H_GET_QUESTS = 3029,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CLAIM_QUEST", Value=3030)]
      H_PUT_CLAIM_QUEST = 3030,
            
      /// <summary>
      /// 3031 to 3034 run contiguously. After them come 3035 to 3038, declared near the end of the
      /// enum.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CREATE_MARCH_TEAM", Value=3031)]
      H_CREATE_MARCH_TEAM = 3031,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_UPDATE_MARCH_TEAM", Value=3032)]
      H_UPDATE_MARCH_TEAM = 3032,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_DISMISS_GENERAL_IN_MARCH_TEAM", Value=3033)]
      H_DISMISS_GENERAL_IN_MARCH_TEAM = 3033,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_UPDATE_MARCH_TEAM_OPERATION", Value=3034)]
      H_UPDATE_MARCH_TEAM_OPERATION = 3034,
            
      /// <summary>
      /// Of 3035 to 3039, all but 3039 have members, and those are declared further down.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_SEND_PLAYER_MESSAGE", Value=3040)]
      H_SEND_PLAYER_MESSAGE = 3040,
            
      /// <summary>
      /// This is 3041. Nothing uses 3042 to 3049, so the next value is 3050.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_SEND_ALLIANCE_MESSAGE", Value=3041)]
      H_SEND_ALLIANCE_MESSAGE = 3041,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_MAIL_LIST", Value=3050)]
      H_GET_MAIL_LIST = 3050,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_MAIL_CONTENT", Value=3051)]
      H_GET_MAIL_CONTENT = 3051,
            
      /// <summary>
      /// There is no member for 3052, so this value, 3053, follows 3051.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_BULK_UPDATE_MAILS", Value=3053)]
      H_BULK_UPDATE_MAILS = 3053,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BATTLE_INFO", Value=3054)]
      H_GET_BATTLE_INFO = 3054,
            
      /// <summary>
      /// 3053 to 3063 are consecutive, and each is declared in order.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CREATE_LOADING_LOG", Value=3055)]
      H_CREATE_LOADING_LOG = 3055,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_REPORT_CONTENT", Value=3056)]
      H_GET_REPORT_CONTENT = 3056,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_RANK_LIST", Value=3057)]
      H_GET_RANK_LIST = 3057,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_UPGRADE_GENERAL_SKILL", Value=3058)]
      H_PUT_UPGRADE_GENERAL_SKILL = 3058,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_BUY_GENERAL_SKILL_POINT", Value=3059)]
      H_PUT_BUY_GENERAL_SKILL_POINT = 3059,
            
      /// <summary>
      /// 3060 to 3062 continue the same run without a gap.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CREATE_FTE_LOG", Value=3060)]
      H_CREATE_FTE_LOG = 3060,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_SET_TRIGGER_FTE", Value=3061)]
      H_SET_TRIGGER_FTE = 3061,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_TRIGGER_FTE", Value=3062)]
      H_GET_TRIGGER_FTE = 3062,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_GENERAL_SKILL_POINT_BUYTIMES", Value=3063)]
      H_GET_GENERAL_SKILL_POINT_BUYTIMES = 3063,
            
      /// <summary>
      /// 3064 to 3080 are unused, so this block opens at 3081. It runs to 3083; 3089 is declared
      /// far below.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_DAILY_QUEST", Value=3081)]
      H_CLAIM_DAILY_QUEST = 3081,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_MAP_TILE", Value=3082)]
      H_GET_MAP_TILE = 3082,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_BUY_AND_USE_ITEM", Value=3083)]
      H_BUY_AND_USE_ITEM = 3083,
            
      /// <summary>
      /// 3084 to 3088 have no member, and 3089 appears later in the file. The block from 3090 to
      /// 3117 is contiguous.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CREATE_ALLIANCE", Value=3090)]
      H_CREATE_ALLIANCE = 3090,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ALLIANCE_LIST", Value=3091)]
      H_ALLIANCE_LIST = 3091,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_APPLY_ALLIANCE", Value=3092)]
      H_APPLY_ALLIANCE = 3092,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ALLIANCE_DIARY_LIST", Value=3093)]
      H_ALLIANCE_DIARY_LIST = 3093,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ALLIANCE_MEMBER_LIST", Value=3094)]
      H_ALLIANCE_MEMBER_LIST = 3094,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ALLIANCE_APPLICATION_LIST", Value=3095)]
      H_ALLIANCE_APPLICATION_LIST = 3095,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ALLIANCE_APPLICATION_MANAGEMENT", Value=3096)]
      H_ALLIANCE_APPLICATION_MANAGEMENT = 3096,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ALLIANCE_MEMBER_MANAGEMENT", Value=3097)]
      H_ALLIANCE_MEMBER_MANAGEMENT = 3097,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ALLIANCE_MANAGEMENT", Value=3098)]
      H_ALLIANCE_MANAGEMENT = 3098,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ALLIANCE_INFO", Value=3099)]
      H_ALLIANCE_INFO = 3099,
            
      /// <summary>
      /// 3100 continues the same run from 3099, so the hundreds boundary brings no gap.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_DRAW_LUCKY", Value=3100)]
      H_DRAW_LUCKY = 3100,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_COMPOSITE_GENERAL", Value=3101)]
      H_PUT_COMPOSITE_GENERAL = 3101,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_DECOMPOSITE_GENERAL", Value=3102)]
      H_PUT_DECOMPOSITE_GENERAL = 3102,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_ENHANCE_GENERAL", Value=3103)]
      H_PUT_ENHANCE_GENERAL = 3103,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_ENVOLE_GENERAL", Value=3104)]
      H_PUT_ENVOLE_GENERAL = 3104,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_REBORN_GENERAL", Value=3105)]
      H_PUT_REBORN_GENERAL = 3105,
            
      /// <summary>
      /// 3106 to 3109 carry on the contiguous 3090s to 3110s run.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CHECK_ALLIANCE_FLAG", Value=3106)]
      H_CHECK_ALLIANCE_FLAG = 3106,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_TRANSPORT_MARCH", Value=3107)]
      H_PUT_TRANSPORT_MARCH = 3107,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_RAID_LIST", Value=3108)]
      H_GET_ALLIANCE_RAID_LIST = 3108,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_RAID_HISTORY_LIST", Value=3109)]
      H_GET_ALLIANCE_RAID_HISTORY_LIST = 3109,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_REINFORCE_MARCH", Value=3110)]
      H_PUT_REINFORCE_MARCH = 3110,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_DO_ALLIANCE_HELP", Value=3111)]
      H_PUT_DO_ALLIANCE_HELP = 3111,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_HELP", Value=3112)]
      H_GET_ALLIANCE_HELP = 3112,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_LEAVE_ALLIANCE", Value=3113)]
      H_LEAVE_ALLIANCE = 3113,
            
      /// <summary>
      /// This run stays contiguous up to 3117.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SPY_INFO", Value=3114)]
      H_GET_SPY_INFO = 3114,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CLAIM_ACTIVITY_QUEST", Value=3115)]
      H_PUT_CLAIM_ACTIVITY_QUEST = 3115,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ACTIVITY_QUEST_LIST", Value=3116)]
      H_GET_ACTIVITY_QUEST_LIST = 3116,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_EACH_ACTIVITY_QUEST", Value=3117)]
      H_CLAIM_EACH_ACTIVITY_QUEST = 3117,
            
      /// <summary>
      /// 3118 and 3119 are unused, so this block runs from 3120 to 3123. Nothing else is valued
      /// between 3124 and 3199.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PLAYER_INFO_OPERATION", Value=3120)]
      H_PLAYER_INFO_OPERATION = 3120,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_PLAYER_DETAIL_INFO", Value=3121)]
      H_GET_PLAYER_DETAIL_INFO = 3121,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_PLAYER_SIMPLE_INFO", Value=3122)]
      H_GET_PLAYER_SIMPLE_INFO = 3122,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAMP_STATUS_LIST", Value=3123)]
      H_CAMP_STATUS_LIST = 3123,
            
      /// <summary>
      /// This block runs from 3200 to 3216 with no gaps. 3217 to 3299 are unused.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_TOURNAMENT_SUMMARY", Value=3200)]
      H_GET_TOURNAMENT_SUMMARY = 3200,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_TOURNAMENT_PLAYER_RANK_LIST", Value=3201)]
      H_GET_TOURNAMENT_PLAYER_RANK_LIST = 3201,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_TOURNAMENT_ALLIANCE_RANK_LIST", Value=3202)]
      H_GET_TOURNAMENT_ALLIANCE_RANK_LIST = 3202,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_TOURNAMENT_RANK_ALLIANCE_MEMBER", Value=3203)]
      H_GET_TOURNAMENT_RANK_ALLIANCE_MEMBER = 3203,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ACC_REWARDS", Value=3204)]
      H_GET_ACC_REWARDS = 3204,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_ACC_REWARD", Value=3205)]
      H_CLAIM_ACC_REWARD = 3205,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ANNOUNCEMENT_LIST", Value=3206)]
      H_GET_ANNOUNCEMENT_LIST = 3206,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_PLAYER_FORTRESS_LEVEL", Value=3207)]
      H_GET_PLAYER_FORTRESS_LEVEL = 3207,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_REINFORCE_TEAMS", Value=3208)]
      H_GET_REINFORCE_TEAMS = 3208,
            
      /// <summary>
      /// 3209 sits in the middle of the unbroken 3200 to 3216 sequence.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_REGISTER_SDK", Value=3209)]
      H_PUT_REGISTER_SDK = 3209,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_INSTANCE_UPGRADE_RESEARCH", Value=3210)]
      H_INSTANCE_UPGRADE_RESEARCH = 3210,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_BUY_ENERGY_TIMES", Value=3211)]
      H_PUT_BUY_ENERGY_TIMES = 3211,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ENERGY_BUY_TIMES", Value=3212)]
      H_GET_ENERGY_BUY_TIMES = 3212,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CLIENT_RANDOM_KEY", Value=3213)]
      H_GET_CLIENT_RANDOM_KEY = 3213,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BLACKMARKET_ITEMS", Value=3214)]
      H_GET_BLACKMARKET_ITEMS = 3214,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_BLACKMARKET_BUY_ITEMS", Value=3215)]
      H_PUT_BLACKMARKET_BUY_ITEMS = 3215,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_BLACKMARKET_REFRESH_ITEMS", Value=3216)]
      H_PUT_BLACKMARKET_REFRESH_ITEMS = 3216,
            
      /// <summary>
      /// 3300 to 3309 form a closed run. The next value after 3309 is 3400.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_DONATE_LIST", Value=3300)]
      H_GET_ALLIANCE_DONATE_LIST = 3300,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_PLAYER_DONATE_POINTS", Value=3301)]
      H_GET_ALLIANCE_PLAYER_DONATE_POINTS = 3301,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_ALLIANCE_DONATE", Value=3302)]
      H_POST_ALLIANCE_DONATE = 3302,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_BUY_ALLIANCE_WARE", Value=3303)]
      H_PUT_BUY_ALLIANCE_WARE = 3303,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_WARE_BUY_TIMES", Value=3304)]
      H_GET_ALLIANCE_WARE_BUY_TIMES = 3304,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_SWEEP_MONSTER", Value=3305)]
      H_PUT_SWEEP_MONSTER = 3305,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_REFRESH_DAILY_KINGDOM_QUEST", Value=3306)]
      H_REFRESH_DAILY_KINGDOM_QUEST = 3306,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_TAKE_DAILY_KINGDOM_QUEST", Value=3307)]
      H_TAKE_DAILY_KINGDOM_QUEST = 3307,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_DAILY_KINGDOM_QUEST", Value=3308)]
      H_CLAIM_DAILY_KINGDOM_QUEST = 3308,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_DAILY_KINGDOM_QUEST_REWARD", Value=3309)]
      H_CLAIM_DAILY_KINGDOM_QUEST_REWARD = 3309,
            
      /// <summary>
      /// 3400 to 3404 are declared in order and are followed by the 2405 member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_MEMBERS_SHORTCUT", Value=3400)]
      H_GET_ALLIANCE_MEMBERS_SHORTCUT = 3400,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CREATE_CITYWAR_TILE_MARCH", Value=3401)]
      H_PUT_CREATE_CITYWAR_TILE_MARCH = 3401,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CREATE_CITYWAR_BUFF_MARCH", Value=3402)]
      H_PUT_CREATE_CITYWAR_BUFF_MARCH = 3402,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_TILE_DETAILS_INFO", Value=3403)]
      H_GET_TILE_DETAILS_INFO = 3403,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CITYWAR_RANK_LIST", Value=3404)]
      H_GET_CITYWAR_RANK_LIST = 3404,
            
      /// <summary>
      /// This member is declared among the 3400s but its value is 2405. The number sent, and its
      /// position in sorted listings (after 1052, before 3000), follow that value, not this
      /// position.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_USE_CDKEY", Value=2405)]
      H_GET_USE_CDKEY = 2405,
            
      /// <summary>
      /// With 2405 used above, no member has 3405, so the 3400s run 3400 to 3404 and then 3406 to
      /// 3410.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CLAIME_FIRST_RECHARGE_GIFT", Value=3406)]
      H_PUT_CLAIME_FIRST_RECHARGE_GIFT = 3406,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CLAIME_GOLDMINE", Value=3407)]
      H_PUT_CLAIME_GOLDMINE = 3407,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_UPGRADE_FEATS_LEVEL", Value=3408)]
      H_PUT_UPGRADE_FEATS_LEVEL = 3408,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_FEATS_AWARD", Value=3409)]
      H_GET_FEATS_AWARD = 3409,
            
      /// <summary>
      /// 3410 is the last of the 3400s. Nothing uses 3411 to 3499.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_FAKE_PAYMENT", Value=3410)]
      H_PUT_FAKE_PAYMENT = 3410,
            
      /// <summary>
      /// 3500 to 3504 are consecutive, and 3505 to 3509 are unused.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_BUILD_SATELLITE_CITY", Value=3500)]
      H_POST_BUILD_SATELLITE_CITY = 3500,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SATELLITE_CITY_BUILDING_LIST", Value=3501)]
      H_GET_SATELLITE_CITY_BUILDING_LIST = 3501,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_REBUILD_SATELLITE_CITY", Value=3502)]
      H_POST_REBUILD_SATELLITE_CITY = 3502,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_FFORTRESS_DETAILS", Value=3503)]
      H_GET_FFORTRESS_DETAILS = 3503,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_FFORTRESS_LOG_LIST", Value=3504)]
      H_GET_FFORTRESS_LOG_LIST = 3504,
            
      /// <summary>
      /// 3510 to 3513 follow that gap, and 3514 to 3519 are unused.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_FRONTIER_FORTRESS_WARFARE_INFO", Value=3510)]
      H_GET_FRONTIER_FORTRESS_WARFARE_INFO = 3510,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_FRONTIER_FORTRESS_SCORE_INFO", Value=3511)]
      H_GET_FRONTIER_FORTRESS_SCORE_INFO = 3511,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CREATE_FRONTIER_FORTRESS_MARCH", Value=3512)]
      H_CREATE_FRONTIER_FORTRESS_MARCH = 3512,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CLAIM_FRONTIER_FORTRESS_SCORE_REWARD", Value=3513)]
      H_POST_CLAIM_FRONTIER_FORTRESS_SCORE_REWARD = 3513,
            
      /// <summary>
      /// 3520 to 3524 are contiguous, and 3525 to 3529 are unused.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_UPGRADE_LEVEL_QUEST", Value=3520)]
      H_CLAIM_UPGRADE_LEVEL_QUEST = 3520,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_ACTIVATE_GROWTH_FUND", Value=3521)]
      H_POST_ACTIVATE_GROWTH_FUND = 3521,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CLAIM_GROWTH_FUND_QUEST", Value=3522)]
      H_POST_CLAIM_GROWTH_FUND_QUEST = 3522,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CLAIM_SUMRECHARGE", Value=3523)]
      H_PUT_CLAIM_SUMRECHARGE = 3523,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SUM_RECHARGE_ACTIVITY_LIST", Value=3524)]
      H_GET_SUM_RECHARGE_ACTIVITY_LIST = 3524,
            
      /// <summary>
      /// 3530 and 3531 come next. The 3532 to 3539 members are declared after 3540.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CLAIM_CONTINUOUS_RECHARGE_QUEST", Value=3530)]
      H_POST_CLAIM_CONTINUOUS_RECHARGE_QUEST = 3530,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CONTINUOUS_RECHARGE_INFO", Value=3531)]
      H_GET_CONTINUOUS_RECHARGE_INFO = 3531,
            
      /// <summary>
      /// 3540 is declared before 3532 to 3539. A listing sorted by value puts it after 3539 and
      /// before 3541, not here.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_SET_SYSTEMCONF", Value=3540)]
      H_POST_SET_SYSTEMCONF = 3540,
            
      /// <summary>
      /// This resumes the numeric order at 3532, continuing from 3531 two declarations above.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BOSS_SUMMON_INDEX_PAGE", Value=3532)]
      H_GET_BOSS_SUMMON_INDEX_PAGE = 3532,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BOSS_SUMMON_HISTORY", Value=3533)]
      H_GET_BOSS_SUMMON_HISTORY = 3533,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_BOSS_SUMMON_OPEN", Value=3534)]
      H_POST_BOSS_SUMMON_OPEN = 3534,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BOSS_SUMMON_RANK", Value=3535)]
      H_GET_BOSS_SUMMON_RANK = 3535,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_BOSS_SUMMON_DISTRIBUTE_ITEMS", Value=3536)]
      H_POST_BOSS_SUMMON_DISTRIBUTE_ITEMS = 3536,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BOSS_SUMMON_STRONGHOLD_LIST", Value=3537)]
      H_GET_BOSS_SUMMON_STRONGHOLD_LIST = 3537,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_BOSS_SUMMON_ATTACK_MARCH", Value=3538)]
      H_POST_BOSS_SUMMON_ATTACK_MARCH = 3538,
            
      /// <summary>
      /// 3539 closes the sequence that 3540, declared earlier, follows in value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BOSS_SUMMON_DROP_ITEMS", Value=3539)]
      H_GET_BOSS_SUMMON_DROP_ITEMS = 3539,
            
      /// <summary>
      /// 3541 picks up right after 3540, and the run continues to 3547.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_TRANSLATE", Value=3541)]
      H_POST_TRANSLATE = 3541,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_TRADE_PORT_INDEX", Value=3542)]
      H_GET_TRADE_PORT_INDEX = 3542,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_TRADE_PORT_DRAW", Value=3543)]
      H_POST_TRADE_PORT_DRAW = 3543,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_TREASURE_INFO", Value=3544)]
      H_GET_TREASURE_INFO = 3544,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_TREASURE_MARCH", Value=3545)]
      H_POST_TREASURE_MARCH = 3545,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_ALLIANCE_SET_LANGUAGE", Value=3546)]
      H_POST_ALLIANCE_SET_LANGUAGE = 3546,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_ONLINE_GIFT", Value=3547)]
      H_ONLINE_GIFT = 3547,
            
      /// <summary>
      /// 3548 and 3549 are unused, so this group is 3550 to 3558.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_MASS_MARCH_LIST", Value=3550)]
      H_GET_MASS_MARCH_LIST = 3550,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_MASS_MARCH_INFO", Value=3551)]
      H_GET_MASS_MARCH_INFO = 3551,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CREATE_MASS_MARCH", Value=3552)]
      H_CREATE_MASS_MARCH = 3552,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_JOIN_MASS_MARCH", Value=3553)]
      H_JOIN_MASS_MARCH = 3553,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_SEND_BACK_MASS_MARCH", Value=3554)]
      H_SEND_BACK_MASS_MARCH = 3554,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_DISMISS_MASS_MARCH", Value=3555)]
      H_DISMISS_MASS_MARCH = 3555,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CREATE_ALLIANCE_TERRITORY_MARCH", Value=3556)]
      H_POST_CREATE_ALLIANCE_TERRITORY_MARCH = 3556,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CREATE_ALLIANCE_TERRITORY", Value=3557)]
      H_POST_CREATE_ALLIANCE_TERRITORY = 3557,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_DELETE_ALLIANCE_TERRITORY", Value=3558)]
      H_POST_DELETE_ALLIANCE_TERRITORY = 3558,
            
      /// <summary>
      /// 3559 has no member, and this group is 3560 to 3562.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_SEVEN_GOAL_LIST", Value=3560)]
      H_SEVEN_GOAL_LIST = 3560,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_SEVEN_GOAL_GET_LITTLE", Value=3561)]
      H_SEVEN_GOAL_GET_LITTLE = 3561,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_SEVEN_GOAL_GET_BIG", Value=3562)]
      H_SEVEN_GOAL_GET_BIG = 3562,
            
      /// <summary>
      /// 3563 to 3569 are unused, and 3570 to 3573 follow.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_OFFER_LIST", Value=3570)]
      H_GET_OFFER_LIST = 3570,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_TERRITORY_REINFORECE_TEAMS", Value=3571)]
      H_GET_ALLIANCE_TERRITORY_REINFORECE_TEAMS = 3571,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIME_ALLIANCE_TERRITORY_RANK_REWARDS", Value=3572)]
      H_CLAIME_ALLIANCE_TERRITORY_RANK_REWARDS = 3572,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_TERRITORY_RANK_INFO", Value=3573)]
      H_GET_ALLIANCE_TERRITORY_RANK_INFO = 3573,
            
      /// <summary>
      /// 3574 to 3579 have no member, and this block is 3580 to 3583.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SUPER_RESOURCE_LIST", Value=3580)]
      H_GET_SUPER_RESOURCE_LIST = 3580,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SUPER_RESOURCE_DETAIL", Value=3581)]
      H_GET_SUPER_RESOURCE_DETAIL = 3581,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CLAIM_SUMCONSUME", Value=3582)]
      H_PUT_CLAIM_SUMCONSUME = 3582,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SUM_CONSUME_ACTIVITY_LIST", Value=3583)]
      H_GET_SUM_CONSUME_ACTIVITY_LIST = 3583,
            
      /// <summary>
      /// 3584 and 3585 are unused. From 3586 the values run unbroken to 3608.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_RATE_REWARD", Value=3586)]
      H_CLAIM_RATE_REWARD = 3586,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_REBUILD_CITY", Value=3587)]
      H_REBUILD_CITY = 3587,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_REPAIRE_CITY", Value=3588)]
      H_REPAIRE_CITY = 3588,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_SAVE_ARENA_SQUAD", Value=3589)]
      H_PUT_SAVE_ARENA_SQUAD = 3589,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ARENA_RANK_LIST", Value=3590)]
      H_GET_ARENA_RANK_LIST = 3590,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_ARENA_FIGHT", Value=3591)]
      H_POST_ARENA_FIGHT = 3591,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_ARENA_STORE_PURCHASE", Value=3592)]
      H_POST_ARENA_STORE_PURCHASE = 3592,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ARENA_BATTLE_INFO", Value=3593)]
      H_GET_ARENA_BATTLE_INFO = 3593,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ARENA_HISTORY_LIST", Value=3594)]
      H_GET_ARENA_HISTORY_LIST = 3594,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CHANGE_ARENA_OPPONENTS", Value=3595)]
      H_PUT_CHANGE_ARENA_OPPONENTS = 3595,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ARENA_INFO", Value=3596)]
      H_GET_ARENA_INFO = 3596,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_RESET_ARENA_FIGHT_TIME", Value=3597)]
      H_RESET_ARENA_FIGHT_TIME = 3597,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_BUY_ARENA_TIMES", Value=3598)]
      H_BUY_ARENA_TIMES = 3598,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ARENA_SQUAD_INFO", Value=3599)]
      H_GET_ARENA_SQUAD_INFO = 3599,
            
      /// <summary>
      /// 3600 continues the run with no gap at the hundreds boundary.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_BUY_ARENA_WARE", Value=3600)]
      H_PUT_BUY_ARENA_WARE = 3600,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_BUY_ARENA_WARE_TIMES", Value=3601)]
      H_BUY_ARENA_WARE_TIMES = 3601,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_BULIDING_UNLOCK", Value=3602)]
      H_PUT_BULIDING_UNLOCK = 3602,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SUPER_PVE_LEFT_ATK_TIMES", Value=3603)]
      H_GET_SUPER_PVE_LEFT_ATK_TIMES = 3603,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_BUY_SUPER_PVE_TIMES", Value=3604)]
      H_BUY_SUPER_PVE_TIMES = 3604,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_BUY_FEATS", Value=3605)]
      H_BUY_FEATS = 3605,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BUY_FEATS_TIMES", Value=3606)]
      H_GET_BUY_FEATS_TIMES = 3606,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_SEND_VALIDATION_SMS", Value=3607)]
      H_POST_SEND_VALIDATION_SMS = 3607,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_BIND_MOBILE", Value=3608)]
      H_POST_BIND_MOBILE = 3608,
            
      /// <summary>
      /// 3609 is unused, so this run restarts at 3610 and goes to 3620.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CREATE_ALLIANCE_TERRITORY_TRANSPORT_TROOP_MARCH", Value=3610)]
      H_POST_CREATE_ALLIANCE_TERRITORY_TRANSPORT_TROOP_MARCH = 3610,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_STRONGHOLD_TROOP_TRANSITION_LOG", Value=3611)]
      H_GET_ALLIANCE_STRONGHOLD_TROOP_TRANSITION_LOG = 3611,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_DISMISS_ALLIANCE_STRONGHOLD_UNIT", Value=3612)]
      H_POST_DISMISS_ALLIANCE_STRONGHOLD_UNIT = 3612,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_SWITCH_EQUIPMENT_STATE", Value=3613)]
      H_POST_SWITCH_EQUIPMENT_STATE = 3613,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_SMELT_EQUIPMENT", Value=3614)]
      H_POST_SMELT_EQUIPMENT = 3614,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_COMPOSITE_EQUIPMENT_FRAGMENT", Value=3615)]
      H_POST_COMPOSITE_EQUIPMENT_FRAGMENT = 3615,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_BATCH_WEAR_EQUIPMENTS", Value=3616)]
      H_POST_BATCH_WEAR_EQUIPMENTS = 3616,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_CHANGE_EQUIPMENT_LOCK_STATE", Value=3617)]
      H_PUT_CHANGE_EQUIPMENT_LOCK_STATE = 3617,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_RANK_ACTIVITY_INFO", Value=3618)]
      H_GET_RANK_ACTIVITY_INFO = 3618,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_FORTUNE_WHEEL_FREE_TIMES", Value=3619)]
      H_GET_FORTUNE_WHEEL_FREE_TIMES = 3619,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_DRAW_FORTUNE_WHEEL", Value=3620)]
      H_POST_DRAW_FORTUNE_WHEEL = 3620,
            
      /// <summary>
      /// No member takes 3621, so this value, 3622, follows 3620 and the run goes on to 3636.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_DRAW_FORTUNE_WHEEL_BIG_REWARDS", Value=3622)]
      H_GET_DRAW_FORTUNE_WHEEL_BIG_REWARDS = 3622,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_BUY_TIME_LIMIT_PURCHASE_GIFT", Value=3623)]
      H_BUY_TIME_LIMIT_PURCHASE_GIFT = 3623,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_ALL_ALLIANCE_GIFT", Value=3624)]
      H_CLAIM_ALL_ALLIANCE_GIFT = 3624,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_GIFT_LIST", Value=3625)]
      H_GET_ALLIANCE_GIFT_LIST = 3625,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_ALLIANCE_GIFT", Value=3626)]
      H_CLAIM_ALLIANCE_GIFT = 3626,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_DELETE_ALLIANCE_GIFT", Value=3627)]
      H_DELETE_ALLIANCE_GIFT = 3627,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_DELETE_ALL_ALLIANCE_GIFT", Value=3628)]
      H_DELETE_ALL_ALLIANCE_GIFT = 3628,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_PVE_BOSS_ATTACK_MARCH", Value=3629)]
      H_POST_PVE_BOSS_ATTACK_MARCH = 3629,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_PVE_BOSS_TEAM_LIST", Value=3630)]
      H_GET_PVE_BOSS_TEAM_LIST = 3630,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CLAIM_PLAYER_SHORTERM_ACTIVITY_REWARD", Value=3631)]
      H_CLAIM_PLAYER_SHORTERM_ACTIVITY_REWARD = 3631,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_GATHER_PLAYER_IDLE_REWARD", Value=3632)]
      H_POST_GATHER_PLAYER_IDLE_REWARD = 3632,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_BUY_PLAYER_IDLE_REWARD", Value=3633)]
      H_POST_BUY_PLAYER_IDLE_REWARD = 3633,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BUY_PLAYER_IDLE_TIMES", Value=3634)]
      H_GET_BUY_PLAYER_IDLE_TIMES = 3634,
            
      /// <summary>
      /// 3635 continues the sequence. Any member added after 3636 must avoid values already
      /// declared below, such as 3900 and the 4000s.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GEI_PLAYER_MISSION_INFO", Value=3635)]
      H_GEI_PLAYER_MISSION_INFO = 3635,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CLAIM_MISSION_REWARD", Value=3636)]
      H_POST_CLAIM_MISSION_REWARD = 3636,
            
      /// <summary>
      /// 3037 and 3038 are declared after 3636 but valued in the 3030s. Sorted by value, they fall
      /// between 3036 and 3040.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CHALLENGE_NEXT_MISSION", Value=3037)]
      H_POST_CHALLENGE_NEXT_MISSION = 3037,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_SWEEP_SUPER_PVE", Value=3038)]
      H_POST_SWEEP_SUPER_PVE = 3038,
            
      /// <summary>
      /// The sweeps MarchProxy.RequestSweep sends, missing from the table: given 3035 and 3036,
      /// free in the 3030s.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_SWEEP_MONSTER_INFO", Value=3035)]
      H_GET_SWEEP_MONSTER_INFO = 3035,
            
      /// <summary>
      /// Sorted by value, this lands between 3035 and 3037, so 3035 to 3038 fill the run after 3034
      /// with no hole.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_PVE_SUPER_MONSTER_INFO", Value=3036)]
      H_GET_PVE_SUPER_MONSTER_INFO = 3036,
            
      /// <summary>
      /// 3089 fills one slot of the 3084 to 3089 range that the 3081 block left empty; 3084 to 3088
      /// stay unused.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_DRAW_BANDIT_REWARD", Value=3089)]
      H_POST_DRAW_BANDIT_REWARD = 3089,
            
      /// <summary>
      /// Nothing is valued 3637 to 3899. This lone 3900 is followed by the unused 3901 to 3909.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_BANDIT_FREELINES", Value=3900)]
      H_GET_BANDIT_FREELINES = 3900,
            
      /// <summary>
      /// 3910 to 3926 are consecutive and declared in order.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAMP_POSITION_SUITABLE_ROLES", Value=3910)]
      H_GET_CAMP_POSITION_SUITABLE_ROLES = 3910,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAMP_LEADER_SET_UP_POSITION", Value=3911)]
      H_CAMP_LEADER_SET_UP_POSITION = 3911,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAMP_LEADER_SET_DOWN_POSITION", Value=3912)]
      H_CAMP_LEADER_SET_DOWN_POSITION = 3912,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAMP_LEADER_SET_ANNOUNCEMENT", Value=3913)]
      H_CAMP_LEADER_SET_ANNOUNCEMENT = 3913,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAMP_LEADER_BAN_TALK", Value=3914)]
      H_CAMP_LEADER_BAN_TALK = 3914,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAMP_LEADER_SHIP_SIGN_UP", Value=3915)]
      H_CAMP_LEADER_SHIP_SIGN_UP = 3915,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAMP_LEADER_SHIP_VOTE", Value=3916)]
      H_CAMP_LEADER_SHIP_VOTE = 3916,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAMP_LEADER_SHIP_INFO", Value=3917)]
      H_GET_CAMP_LEADER_SHIP_INFO = 3917,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAMP_LEADER_SHIP_CAMPAIGN_INFO", Value=3918)]
      H_GET_CAMP_LEADER_SHIP_CAMPAIGN_INFO = 3918,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAMP_LEADER_SKILL_INFO", Value=3919)]
      H_GET_CAMP_LEADER_SKILL_INFO = 3919,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_USE_CAMP_LEADER_SKILL", Value=3920)]
      H_USE_CAMP_LEADER_SKILL = 3920,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_SEND_CAMP_LEADER_MAIL", Value=3921)]
      H_SEND_CAMP_LEADER_MAIL = 3921,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAMP_LEADER_VOTE_INFO", Value=3922)]
      H_GET_CAMP_LEADER_VOTE_INFO = 3922,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAMP_DIARY_LIST", Value=3923)]
      H_GET_CAMP_DIARY_LIST = 3923,
            
      /// <summary>
      /// 3924 is still within the unbroken 3910 to 3926 run.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_AUTO_CLAIME_QUESTS", Value=3924)]
      H_POST_AUTO_CLAIME_QUESTS = 3924,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GATHER_RES_BY_TYPE", Value=3925)]
      H_GATHER_RES_BY_TYPE = 3925,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ALLIANCE_SUMMARY_INFO", Value=3926)]
      H_GET_ALLIANCE_SUMMARY_INFO = 3926,
            
      /// <summary>
      /// 3927 to 3929 are unused before this 3930. Nothing else sits between 3931 and 3999.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GENERATE_PAYMENT_ORDERID", Value=3930)]
      H_GENERATE_PAYMENT_ORDERID = 3930,
            
      /// <summary>
      /// 4032 to 4037 continue the 4028 to 4031 group from near the top. 4038 and 4039 have no
      /// member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_GENERAL_DETAIL", Value=4032)]
      H_GET_GENERAL_DETAIL = 4032,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_PAOMADENG", Value=4033)]
      H_PUT_PAOMADENG = 4033,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_GENERAL_DETAIL_BYGENERALID", Value=4034)]
      H_GET_GENERAL_DETAIL_BYGENERALID = 4034,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_REPORT", Value=4035)]
      H_GET_REPORT = 4035,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CLAIME_CHAPTER_REWARD", Value=4036)]
      H_POST_CLAIME_CHAPTER_REWARD = 4036,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_IPPOS", Value=4037)]
      H_GET_IPPOS = 4037,
            
      /// <summary>
      /// 4056, 4061, 4064 and 4066 are declared ahead of the 4040 block and fill the holes that
      /// block leaves at those numbers.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CITY_DESTROY_DEBUFF", Value=4056)]
      H_GET_CITY_DESTROY_DEBUFF = 4056,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CHANGE_CASTLE_SKIN", Value=4061)]
      H_CHANGE_CASTLE_SKIN = 4061,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_PROPER_POS", Value=4064)]
      H_GET_PROPER_POS = 4064,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_SUNDRY_OPTION", Value=4066)]
      H_SUNDRY_OPTION = 4066,
            
      /// <summary>
      /// 4040 to 4055 are contiguous. 4056 was declared above, and 4057 follows below.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAPITAL_LEADER_SET_UP_POSITION", Value=4040)]
      H_CAPITAL_LEADER_SET_UP_POSITION = 4040,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAPITAL_LEADER_SET_DOWN_POSITION", Value=4041)]
      H_CAPITAL_LEADER_SET_DOWN_POSITION = 4041,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAPITAL_LEADER_SET_ANNOUNCEMENT", Value=4042)]
      H_CAPITAL_LEADER_SET_ANNOUNCEMENT = 4042,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAPITAL_LEADER_BAN_TALK", Value=4043)]
      H_CAPITAL_LEADER_BAN_TALK = 4043,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAPITAL_LEADER_INFO", Value=4044)]
      H_CAPITAL_LEADER_INFO = 4044,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_CAPITAL_DEBUFF_SUIT_ROLES", Value=4045)]
      H_CAPITAL_DEBUFF_SUIT_ROLES = 4045,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_CREATE_CAPITAL_MARCH", Value=4046)]
      H_POST_CREATE_CAPITAL_MARCH = 4046,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAPITAL_BUILDING_SIMPLE_INFO", Value=4047)]
      H_GET_CAPITAL_BUILDING_SIMPLE_INFO = 4047,
            
      /// <summary>
      /// 4048 sits mid-run, in a block that continues unbroken to 4055.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_SPEED_UP_CAPITAL_BATTERY", Value=4048)]
      H_PUT_SPEED_UP_CAPITAL_BATTERY = 4048,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_SWITCH_TEAM_STAUTS_IN_CAPTIAL_BATTERY", Value=4049)]
      H_PUT_SWITCH_TEAM_STAUTS_IN_CAPTIAL_BATTERY = 4049,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_EMIT_BOMB", Value=4050)]
      H_POST_EMIT_BOMB = 4050,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAPITAL_BUILDING_BATTLE_LOGS", Value=4051)]
      H_GET_CAPITAL_BUILDING_BATTLE_LOGS = 4051,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAPITAL_BUILDING_DETAILS_INFO", Value=4052)]
      H_GET_CAPITAL_BUILDING_DETAILS_INFO = 4052,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAPITAL_WAR_EVENT_INFO", Value=4053)]
      H_GET_CAPITAL_WAR_EVENT_INFO = 4053,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAPITAL_WAR_BUILDINGS_INFO", Value=4054)]
      H_GET_CAPITAL_WAR_BUILDINGS_INFO = 4054,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAPITAL_WAR_MY_INFO", Value=4055)]
      H_GET_CAPITAL_WAR_MY_INFO = 4055,
            
      /// <summary>
      /// 4057 follows 4056, which is declared earlier, so the 4040 to 4066 range has no hole
      /// through 4060.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CAPITAL_WAR_PLAYR_RANK", Value=4057)]
      H_GET_CAPITAL_WAR_PLAYR_RANK = 4057,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_SWITCH_ARTILLERY_STATUS", Value=4058)]
      H_PUT_SWITCH_ARTILLERY_STATUS = 4058,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_POST_BOMB_TARGET", Value=4059)]
      H_POST_BOMB_TARGET = 4059,
            
      /// <summary>
      /// 4060 comes next. 4061 is declared above, so the next member here is 4062.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_SPEED_UP_ARTILLERY", Value=4060)]
      H_PUT_SPEED_UP_ARTILLERY = 4060,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_ARTILLERY_INFO", Value=4062)]
      H_GET_ARTILLERY_INFO = 4062,
            
      /// <summary>
      /// 4063 is followed by 4064, declared above, and then 4065 below.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_PUT_USE_CAPITAL_WAR_BUILDING_SKILL", Value=4063)]
      H_PUT_USE_CAPITAL_WAR_BUILDING_SKILL = 4063,
            
      /// <summary>
      /// With 4064 and 4066 declared above, 4040 to 4066 is fully used. 4067 to 4069 are unused.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_PLAYER_ARTILLERY_INFO", Value=4065)]
      H_GET_PLAYER_ARTILLERY_INFO = 4065,
            
      /// <summary>
      /// 4070 to 4075 are consecutive.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CITY_WAR_INFO", Value=4070)]
      H_GET_CITY_WAR_INFO = 4070,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CITY_WAR_LISTS", Value=4071)]
      H_GET_CITY_WAR_LISTS = 4071,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CITY_WAR_DIARY", Value=4072)]
      H_GET_CITY_WAR_DIARY = 4072,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CITY_WAR_FIRST_TAKEN", Value=4073)]
      H_GET_CITY_WAR_FIRST_TAKEN = 4073,
            
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CITY_WAR_PLAYER_RANK", Value=4074)]
      H_GET_CITY_WAR_PLAYER_RANK = 4074,
            
      /// <summary>
      /// 4075 ends that run. 4076 to 4079 have no member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_WITH_DRAW_CITY_WAR", Value=4075)]
      H_WITH_DRAW_CITY_WAR = 4075,
            
      /// <summary>
      /// 4080 is the largest value. As a varint it is 4080 &amp; 127 = 112 with the continuation
      /// bit (0xF0), then 4080 &gt;&gt; 7 = 31 (0x1F), giving F0 1F. Since C# allows duplicate enum
      /// values without error, check a new value against every block above before adding it.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"H_GET_CITY_WAR_OCCUPY_INFO", Value=4080)]
      H_GET_CITY_WAR_OCCUPY_INFO = 4080,
    }
}
