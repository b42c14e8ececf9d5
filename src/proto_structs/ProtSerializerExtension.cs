/*
 * Defines the integer enumerations that protobuf-net uses for message fields: event sources, item
 * kinds, locales, lucky-draw prices and pond entry kinds, and mail categories, operations and
 * recipients. Each enum carries ProtoContract, and each member carries ProtoEnum with a Name equal
 * to the member name and a Value equal to its C# number. The number is what is serialized, and the
 * names are what a generated schema shows. There are no methods and no shared state, so
 * declaration order has no effect. Changing a number changes what already stored or transmitted
 * values mean.
 */
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// Event-source codes run 1–49 and 98–157, and the members are not declared in numeric order.
    /// To pick a new number, scan every Value instead of reading the last member; for example, 49
    /// sits near the top and 117 sits among the 100s. No member uses 0, so
    /// default(IncidentPointType) is the unnamed value 0.
    /// </summary>
    [ProtoContract(Name=@"IncidentPointType")]
    public enum IncidentPointType : int
    {
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_FIRST_LOGIN", Value=1)]
        INCIDENTPOINTTYPE_FIRST_LOGIN = 1,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ITEMS_USE", Value=2)]
        INCIDENTPOINTTYPE_ITEMS_USE = 2,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ITEM_BUY", Value=3)]
        INCIDENTPOINTTYPE_ITEM_BUY = 3,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ITEM_BUYANDUSE", Value=4)]
        INCIDENTPOINTTYPE_ITEM_BUYANDUSE = 4,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_RECHARGE", Value=5)]
        INCIDENTPOINTTYPE_RECHARGE = 5,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_GOLDMINE", Value=6)]
        INCIDENTPOINTTYPE_GOLDMINE = 6,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ACTIVITYQUEST", Value=7)]
        INCIDENTPOINTTYPE_ACTIVITYQUEST = 7,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_QUEST", Value=8)]
        INCIDENTPOINTTYPE_QUEST = 8,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_MAIL_ATTACHMENT", Value=9)]
        INCIDENTPOINTTYPE_MAIL_ATTACHMENT = 9,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_DAILYQUEST", Value=10)]
        INCIDENTPOINTTYPE_DAILYQUEST = 10,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_MARCH", Value=11)]
        INCIDENTPOINTTYPE_MARCH = 11,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_SWEEPBATTLE", Value=12)]
        INCIDENTPOINTTYPE_SWEEPBATTLE = 12,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_PVE", Value=13)]
        INCIDENTPOINTTYPE_PVE = 13,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ACTIVENESS", Value=14)]
        INCIDENTPOINTTYPE_ACTIVENESS = 14,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_SIGN_MONTH", Value=15)]
        INCIDENTPOINTTYPE_SIGN_MONTH = 15,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_GROWTH_FUND", Value=16)]
        INCIDENTPOINTTYPE_GROWTH_FUND = 16,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_UPGRADE_LEVEL", Value=17)]
        INCIDENTPOINTTYPE_UPGRADE_LEVEL = 17,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_CONTINUOUS_RECHARGE", Value=18)]
        INCIDENTPOINTTYPE_CONTINUOUS_RECHARGE = 18,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_BUILDING", Value=19)]
        INCIDENTPOINTTYPE_BUILDING = 19,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_RESEARCH", Value=20)]
        INCIDENTPOINTTYPE_RESEARCH = 20,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_TRAIN", Value=21)]
        INCIDENTPOINTTYPE_TRAIN = 21,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ACC", Value=22)]
        INCIDENTPOINTTYPE_ACC = 22,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_NEWSATELLITECITY", Value=23)]
        INCIDENTPOINTTYPE_NEWSATELLITECITY = 23,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_LUCK_DRAW", Value=24)]
        INCIDENTPOINTTYPE_LUCK_DRAW = 24,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_BLACKMARKET_BUY", Value=25)]
        INCIDENTPOINTTYPE_BLACKMARKET_BUY = 25,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_BLACKMARKET_REFRESH", Value=26)]
        INCIDENTPOINTTYPE_BLACKMARKET_REFRESH = 26,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_DAILY_KINGDOM_QUESTS", Value=27)]
        INCIDENTPOINTTYPE_DAILY_KINGDOM_QUESTS = 27,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ENERGY_BUYTIMES", Value=28)]
        INCIDENTPOINTTYPE_ENERGY_BUYTIMES = 28,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_GENERAL_REBIRTH", Value=29)]
        INCIDENTPOINTTYPE_GENERAL_REBIRTH = 29,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_GENERAL_SKILL_POINT", Value=30)]
        INCIDENTPOINTTYPE_GENERAL_SKILL_POINT = 30,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_GENERAL_EVOLVE", Value=31)]
        INCIDENTPOINTTYPE_GENERAL_EVOLVE = 31,
        /// <summary>
        /// Value 49 is declared between 31 and 32. Moving it elsewhere in the list is harmless, but
        /// renumbering it would reinterpret existing data.
        /// </summary>
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_GENERAL_LEVEL_UP", Value=49)]
        INCIDENTPOINTTYPE_GENERAL_LEVEL_UP = 49,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ALLIANCEWARE", Value=32)]
        INCIDENTPOINTTYPE_ALLIANCEWARE = 32,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_CREATE_ALLIANCE", Value=33)]
        INCIDENTPOINTTYPE_CREATE_ALLIANCE = 33,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ACTIVATE_GROWTH_FUND", Value=34)]
        INCIDENTPOINTTYPE_ACTIVATE_GROWTH_FUND = 34,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_FIRST_RECHARGE", Value=35)]
        INCIDENTPOINTTYPE_FIRST_RECHARGE = 35,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_FFORTRESSSCORE", Value=36)]
        INCIDENTPOINTTYPE_FFORTRESSSCORE = 36,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_SUMRECHARGE_ACTIVITY", Value=37)]
        INCIDENTPOINTTYPE_SUMRECHARGE_ACTIVITY = 37,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_UPGRADELEVEL", Value=38)]
        INCIDENTPOINTTYPE_UPGRADELEVEL = 38,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_GROWTHFUND", Value=39)]
        INCIDENTPOINTTYPE_GROWTHFUND = 39,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_PLAYER_DONATE", Value=40)]
        INCIDENTPOINTTYPE_PLAYER_DONATE = 40,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_PLAYER_RENAME", Value=41)]
        INCIDENTPOINTTYPE_PLAYER_RENAME = 41,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ALLIANCE_BOSS_SUMMON", Value=42)]
        INCIDENTPOINTTYPE_ALLIANCE_BOSS_SUMMON = 42,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_TRADE_PORT", Value=43)]
        INCIDENTPOINTTYPE_TRADE_PORT = 43,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ITEM_ONLINEGIFT", Value=44)]
        INCIDENTPOINTTYPE_ITEM_ONLINEGIFT = 44,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_CREATE_ALLIANCE_TERRITOERY_FLAG", Value=45)]
        INCIDENTPOINTTYPE_CREATE_ALLIANCE_TERRITOERY_FLAG = 45,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ITEM_SEVENGOAL", Value=46)]
        INCIDENTPOINTTYPE_ITEM_SEVENGOAL = 46,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ALLIANCE_TERRITORY_SCORE_REWARD", Value=47)]
        INCIDENTPOINTTYPE_ALLIANCE_TERRITORY_SCORE_REWARD = 47,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_SUMCONSUME_ACTIVITY", Value=48)]
        INCIDENTPOINTTYPE_SUMCONSUME_ACTIVITY = 48,
        /// <summary>
        /// Values jump here from 49 to 98, so 50–97 are unassigned in this enum.
        /// </summary>
        [ProtoEnum(Name=@"MIGRATION_COMPENSATE", Value=98)]
        MIGRATION_COMPENSATE = 98,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_ERROR_BACKTOPLAYER", Value=99)]
        INCIDENTPOINTTYPE_ERROR_BACKTOPLAYER = 99,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_RATE_REWARD", Value=100)]
        INCIDENTPOINTTYPE_RATE_REWARD = 100,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_INSTANT_FINISH_BUILDING_JOB", Value=101)]
        INCIDENTPOINTTYPE_INSTANT_FINISH_BUILDING_JOB = 101,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_INSTANT_FINISH_TRAINING_JOB", Value=102)]
        INCIDENTPOINTTYPE_INSTANT_FINISH_TRAINING_JOB = 102,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_INSTANT_FINISH_RESEARCH_JOB", Value=103)]
        INCIDENTPOINTTYPE_INSTANT_FINISH_RESEARCH_JOB = 103,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_INSTANT_FINISH_SATELLITE_BUILDING_JOB", Value=104)]
        INCIDENTPOINTTYPE_INSTANT_FINISH_SATELLITE_BUILDING_JOB = 104,
        /// <summary>
        /// Together with LUCKYDRAW_GOLD_ONE_HALF below, the lucky-draw codes occupy 105–112 and
        /// 117.
        /// </summary>
        [ProtoEnum(Name=@"LUCKYDRAW_COMMON_FREE", Value=105)]
        LUCKYDRAW_COMMON_FREE = 105,
        [ProtoEnum(Name=@"LUCKYDRAW_COMMON_ONE", Value=106)]
        LUCKYDRAW_COMMON_ONE = 106,
        [ProtoEnum(Name=@"LUCKYDRAW_COMMON_TEN", Value=107)]
        LUCKYDRAW_COMMON_TEN = 107,
        [ProtoEnum(Name=@"LUCKYDRAW_GOLD_FREE", Value=108)]
        LUCKYDRAW_GOLD_FREE = 108,
        [ProtoEnum(Name=@"LUCKYDRAW_GOLD_ONE", Value=109)]
        LUCKYDRAW_GOLD_ONE = 109,
        [ProtoEnum(Name=@"LUCKYDRAW_GOLD_TEN", Value=110)]
        LUCKYDRAW_GOLD_TEN = 110,
        /// <summary>
        /// Value 117 is declared between 110 and 111. Its number sits above the three
        /// ALLIANCE_TERRITORY members that follow (114–116).
        /// </summary>
        [ProtoEnum(Name=@"LUCKYDRAW_GOLD_ONE_HALF", Value=117)]
        LUCKYDRAW_GOLD_ONE_HALF = 117,
        [ProtoEnum(Name=@"LUCKYDRAW_VIP_ONE", Value=111)]
        LUCKYDRAW_VIP_ONE = 111,
        [ProtoEnum(Name=@"LUCKYDRAW_VIP_TEN", Value=112)]
        LUCKYDRAW_VIP_TEN = 112,
        /// <summary>
        /// Value 113 is skipped at this point; GENERAL_COMPOSITE further down holds it.
        /// </summary>
        [ProtoEnum(Name=@"ALLIANCE_TERRITORY_TITLE_REWARD_LEADER", Value=114)]
        ALLIANCE_TERRITORY_TITLE_REWARD_LEADER = 114,
        [ProtoEnum(Name=@"ALLIANCE_TERRITORY_TITLE_REWARD_VICE_LEADER", Value=115)]
        ALLIANCE_TERRITORY_TITLE_REWARD_VICE_LEADER = 115,
        [ProtoEnum(Name=@"ALLIANCE_TERRITORY_TITLE_REWARD_OFFICER", Value=116)]
        ALLIANCE_TERRITORY_TITLE_REWARD_OFFICER = 116,
        [ProtoEnum(Name=@"ARENA_SCORE", Value=118)]
        ARENA_SCORE = 118,
        [ProtoEnum(Name=@"ARENA_BUY_TIMES", Value=119)]
        ARENA_BUY_TIMES = 119,
        [ProtoEnum(Name=@"ARENA_INSTANT_FIGHT", Value=120)]
        ARENA_INSTANT_FIGHT = 120,
        /// <summary>
        /// Value 123 is declared before 121 and 122; the numbers stay distinct despite the order.
        /// </summary>
        [ProtoEnum(Name=@"ARENA_TOP_RANK_REWARD", Value=123)]
        ARENA_TOP_RANK_REWARD = 123,
        [ProtoEnum(Name=@"PLAYER_ALLIANCE_DONATE_ITEM", Value=121)]
        PLAYER_ALLIANCE_DONATE_ITEM = 121,
        [ProtoEnum(Name=@"PLAYER_ALLIANCE_DONATE_RES", Value=122)]
        PLAYER_ALLIANCE_DONATE_RES = 122,
        /// <summary>
        /// This member fills 113, the gap left between LUCKYDRAW_VIP_TEN (112) and
        /// ALLIANCE_TERRITORY_TITLE_REWARD_LEADER (114).
        /// </summary>
        [ProtoEnum(Name=@"GENERAL_COMPOSITE", Value=113)]
        GENERAL_COMPOSITE = 113,
        [ProtoEnum(Name=@"GENERAL_DECOMPOSITE", Value=124)]
        GENERAL_DECOMPOSITE = 124,
        [ProtoEnum(Name=@"GENERAL_ENHANCE", Value=125)]
        GENERAL_ENHANCE = 125,
        [ProtoEnum(Name=@"ADMIN_OPERATION", Value=126)]
        ADMIN_OPERATION = 126,
        [ProtoEnum(Name=@"SUPER_PVE_ATTACK_TIME", Value=127)]
        SUPER_PVE_ATTACK_TIME = 127,
        [ProtoEnum(Name=@"BUY_FEATS", Value=128)]
        BUY_FEATS = 128,
        [ProtoEnum(Name=@"MOBILE_BINDING", Value=129)]
        MOBILE_BINDING = 129,
        [ProtoEnum(Name=@"SMELT_EQUIPMENTS", Value=130)]
        SMELT_EQUIPMENTS = 130,
        [ProtoEnum(Name=@"REBUILD_SATELLITECITY", Value=131)]
        REBUILD_SATELLITECITY = 131,
        [ProtoEnum(Name=@"RECHARGE_EXTRA", Value=132)]
        RECHARGE_EXTRA = 132,
        [ProtoEnum(Name=@"RECHARGE_FIRST_EXTRA", Value=133)]
        RECHARGE_FIRST_EXTRA = 133,
        [ProtoEnum(Name=@"FORTUNE_WHEEL", Value=134)]
        FORTUNE_WHEEL = 134,
        [ProtoEnum(Name=@"TIME_LIMIT_PURCHASE_ACTIVITY", Value=135)]
        TIME_LIMIT_PURCHASE_ACTIVITY = 135,
        [ProtoEnum(Name=@"ALLIANCE_GIFT_REWARD", Value=136)]
        ALLIANCE_GIFT_REWARD = 136,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_SUMRECHARGE_ACTIVITY_RECYCLE", Value=137)]
        INCIDENTPOINTTYPE_SUMRECHARGE_ACTIVITY_RECYCLE = 137,
        [ProtoEnum(Name=@"COLLECT_PLAYER_IDLE_REWARD", Value=138)]
        COLLECT_PLAYER_IDLE_REWARD = 138,
        [ProtoEnum(Name=@"BUY_PLAYER_IDLE_REWARD", Value=139)]
        BUY_PLAYER_IDLE_REWARD = 139,
        [ProtoEnum(Name=@"CLAIM_STAGE_REWARD", Value=140)]
        CLAIM_STAGE_REWARD = 140,
        [ProtoEnum(Name=@"PLAYER_SHORTERM_ACTIVITY", Value=141)]
        PLAYER_SHORTERM_ACTIVITY = 141,
        [ProtoEnum(Name=@"CHALLANGE_MISSION_SUCCESS_REWARD", Value=142)]
        CHALLANGE_MISSION_SUCCESS_REWARD = 142,
        [ProtoEnum(Name=@"INCIDENTPOINTTYPE_EACHACTIVITYQUEST", Value=143)]
        INCIDENTPOINTTYPE_EACHACTIVITYQUEST = 143,
        [ProtoEnum(Name=@"TRIGGER_FTE_TEN_LUCKY_DRAW", Value=144)]
        TRIGGER_FTE_TEN_LUCKY_DRAW = 144,
        [ProtoEnum(Name=@"BANDIT_REWARD", Value=145)]
        BANDIT_REWARD = 145,
        [ProtoEnum(Name=@"CAMP_LEADER_SHIP", Value=146)]
        CAMP_LEADER_SHIP = 146,
        [ProtoEnum(Name=@"BUY_AUTOBUILDING", Value=147)]
        BUY_AUTOBUILDING = 147,
        [ProtoEnum(Name=@"CAMP_LEADER_SHIP_SIGN_UP", Value=148)]
        CAMP_LEADER_SHIP_SIGN_UP = 148,
        [ProtoEnum(Name=@"BUY_OFFER", Value=149)]
        BUY_OFFER = 149,
        [ProtoEnum(Name=@"CHAPTER_REWARD", Value=150)]
        CHAPTER_REWARD = 150,
        /// <summary>
        /// The ACLUCKYDRAW codes are 151–153 and 155–156. No member of this enum uses 154.
        /// </summary>
        [ProtoEnum(Name=@"ACLUCKYDRAW_FREE", Value=151)]
        ACLUCKYDRAW_FREE = 151,
        [ProtoEnum(Name=@"ACLUCKYDRAW_ITEM_ONE", Value=152)]
        ACLUCKYDRAW_ITEM_ONE = 152,
        [ProtoEnum(Name=@"ACLUCKYDRAW_ITEM_TEN", Value=153)]
        ACLUCKYDRAW_ITEM_TEN = 153,
        [ProtoEnum(Name=@"ACLUCKYDRAW_GOLD_ONE", Value=155)]
        ACLUCKYDRAW_GOLD_ONE = 155,
        [ProtoEnum(Name=@"ACLUCKYDRAW_GOLD_TEN", Value=156)]
        ACLUCKYDRAW_GOLD_TEN = 156,
        /// <summary>
        /// At 157 this is the highest value in the enum. A new member added after it needs a comma
        /// on this line.
        /// </summary>
        [ProtoEnum(Name=@"ALLIANCE_NAME", Value=157)]
        ALLIANCE_NAME = 157
    }
    
    /// <summary>
    /// Item kinds use two numbering sets, 1–20 and the item-table numbers below, and some values
    /// coincide. RelocateCityItem equals ITEM_GENERAL_FRAGMENTS (3), RelocateAlliance equals
    /// ITEM_GENERAL_EXPLOIT (10), and Skin equals CASTLE_SKIN (26). Equal members compare equal and
    /// serialize identically. A switch cannot have case labels for both members of a pair, and
    /// ToString on such a value may return either name.
    /// </summary>
    [ProtoContract(Name=@"ItemType")]
    public enum ItemType : int
    {
        [ProtoEnum(Name=@"ITEM_NORMAL", Value=1)]
        ITEM_NORMAL = 1,
        [ProtoEnum(Name=@"ITEM_GENERAL", Value=2)]
        ITEM_GENERAL = 2,
        [ProtoEnum(Name=@"ITEM_GENERAL_FRAGMENTS", Value=3)]
        ITEM_GENERAL_FRAGMENTS = 3,
        [ProtoEnum(Name=@"ITEM_FOOD", Value=4)]
        ITEM_FOOD = 4,
        [ProtoEnum(Name=@"ITEM_WOOD", Value=5)]
        ITEM_WOOD = 5,
        [ProtoEnum(Name=@"ITEM_SILVER", Value=6)]
        ITEM_SILVER = 6,
        [ProtoEnum(Name=@"ITEM_GOLD", Value=7)]
        ITEM_GOLD = 7,
        [ProtoEnum(Name=@"ITEM_GENERAL_EXP", Value=8)]
        ITEM_GENERAL_EXP = 8,
        [ProtoEnum(Name=@"ITEM_GENERAL_GROWTH_POINT", Value=9)]
        ITEM_GENERAL_GROWTH_POINT = 9,
        [ProtoEnum(Name=@"ITEM_GENERAL_EXPLOIT", Value=10)]
        ITEM_GENERAL_EXPLOIT = 10,
        [ProtoEnum(Name=@"ITEM_VIP_EXP", Value=11)]
        ITEM_VIP_EXP = 11,
        [ProtoEnum(Name=@"ITEM_ALLIANCE_CONTRIBUTION", Value=12)]
        ITEM_ALLIANCE_CONTRIBUTION = 12,
        [ProtoEnum(Name=@"ITEM_TREASURE", Value=13)]
        ITEM_TREASURE = 13,
        [ProtoEnum(Name=@"ITEM_GLORY", Value=14)]
        ITEM_GLORY = 14,
        [ProtoEnum(Name=@"ITEM_EQUIPMENT", Value=15)]
        ITEM_EQUIPMENT = 15,
        [ProtoEnum(Name=@"ITEM_EQUIPMENT_FRAGMENT", Value=16)]
        ITEM_EQUIPMENT_FRAGMENT = 16,
        [ProtoEnum(Name=@"ITEM_ARENA_SCORE", Value=17)]
        ITEM_ARENA_SCORE = 17,
        [ProtoEnum(Name=@"ITEM_PLAYER_EXP", Value=18)]
        ITEM_PLAYER_EXP = 18,
        [ProtoEnum(Name=@"ITEM_ALLIANCE_EXP", Value=19)]
        ITEM_ALLIANCE_EXP = 19,
        [ProtoEnum(Name=@"ITEM_PLAYER_SOUL", Value=20)]
        ITEM_PLAYER_SOUL = 20,
        // The item kinds below are compared with the item table's item_type, so they take its
        // numbers (those of PlayerItemType): a castle skin and its ticket are both ITEM_TYPE_SKIN.
        [ProtoEnum(Name=@"CASTLE_SKIN", Value=26)]
        CASTLE_SKIN = 26,
        /// <summary>
        /// Value 21 is not declared in the 1–20 set, so LuckyStone has no alias there.
        /// </summary>
        [ProtoEnum(Name=@"LuckyStone", Value=21)]
        LuckyStone = 21,
        [ProtoEnum(Name=@"DefenseItem", Value=34)]
        DefenseItem = 34,
        /// <summary>
        /// Value 3 is the same as ITEM_GENERAL_FRAGMENTS. A 3 read from a message matches both
        /// names, and it is the surrounding code that decides which meaning applies.
        /// </summary>
        [ProtoEnum(Name=@"RelocateCityItem", Value=3)]
        RelocateCityItem = 3,
        /// <summary>
        /// Value 10 is the same as ITEM_GENERAL_EXPLOIT, so the two are indistinguishable once
        /// stored or serialized.
        /// </summary>
        [ProtoEnum(Name=@"RelocateAlliance", Value=10)]
        RelocateAlliance = 10,
        [ProtoEnum(Name=@"ResoureItem", Value=27)]
        ResoureItem = 27,
        /// <summary>
        /// Value 28 is unrelated to ITEM_GENERAL_EXP (8). The two members compare unequal even
        /// though their names are alike.
        /// </summary>
        [ProtoEnum(Name=@"GeneralExp", Value=28)]
        GeneralExp = 28,
        /// <summary>
        /// Value 29 is likewise distinct from ITEM_GENERAL_GROWTH_POINT (9).
        /// </summary>
        [ProtoEnum(Name=@"GeneralGrowthPoint", Value=29)]
        GeneralGrowthPoint = 29,
        [ProtoEnum(Name=@"Chest", Value=30)]
        Chest = 30,
        [ProtoEnum(Name=@"GiftChest", Value=31)]
        GiftChest = 31,
        [ProtoEnum(Name=@"Treasure", Value=32)]
        Treasure = 32,
        [ProtoEnum(Name=@"Fateful", Value=33)]
        Fateful = 33,
        /// <summary>
        /// Values 24 and 23 sit below CASTLE_SKIN's 26 but are declared after it; only the numbers
        /// matter.
        /// </summary>
        [ProtoEnum(Name=@"Kart", Value=24)]
        Kart = 24,
        [ProtoEnum(Name=@"Buff", Value=23)]
        Buff = 23,
        /// <summary>
        /// Value 38 is the highest item-kind number. Values 22, 25 and 35–37 are not declared in
        /// this enum.
        /// </summary>
        [ProtoEnum(Name=@"Troop", Value=38)]
        Troop = 38,
        /// <summary>
        /// Value 26 is the same as CASTLE_SKIN, so a test against either name accepts the other.
        /// </summary>
        [ProtoEnum(Name=@"Skin", Value=26)]
        Skin = 26
    }

    /// <summary>
    /// Language codes 1–15 are contiguous, and one extra member sits far outside them at 999.
    /// Nothing uses 0, so default(Locale) is an unnamed value rather than a language.
    /// </summary>
    [ProtoContract(Name=@"Locale")]
    public enum Locale : int
    {
        [ProtoEnum(Name=@"EN", Value=1)]
        EN = 1,
        [ProtoEnum(Name=@"FR", Value=2)]
        FR = 2,
        [ProtoEnum(Name=@"IT", Value=3)]
        IT = 3,
        [ProtoEnum(Name=@"DE", Value=4)]
        DE = 4,
        [ProtoEnum(Name=@"ES", Value=5)]
        ES = 5,
        [ProtoEnum(Name=@"JA", Value=6)]
        JA = 6,
        [ProtoEnum(Name=@"TR", Value=7)]
        TR = 7,
        [ProtoEnum(Name=@"SV", Value=8)]
        SV = 8,
        [ProtoEnum(Name=@"RU", Value=9)]
        RU = 9,
        [ProtoEnum(Name=@"PT", Value=10)]
        PT = 10,
        [ProtoEnum(Name=@"ZS", Value=11)]
        ZS = 11,
        [ProtoEnum(Name=@"ZT", Value=12)]
        ZT = 12,
        [ProtoEnum(Name=@"KO", Value=13)]
        KO = 13,
        [ProtoEnum(Name=@"VI", Value=14)]
        VI = 14,
        [ProtoEnum(Name=@"PL", Value=15)]
        PL = 15,
        /// <summary>
        /// Value 999 lies outside 1–15. A range test of 1 to 15 therefore excludes it, while
        /// Enum.GetValues still returns it alongside the fifteen languages.
        /// </summary>
        [ProtoEnum(Name=@"ALL_LANG", Value=999)]
        ALL_LANG = 999
    }

    /// <summary>
    /// Price codes 0–3 are contiguous, and 0 is a named member, unlike most enums here.
    /// </summary>
    [ProtoContract(Name=@"LuckDrawPrice")]
    public enum LuckDrawPrice : int
    {
        /// <summary>
        /// default(LuckDrawPrice) is 0, so a price that was never assigned reads as PRICE_NONE
        /// rather than an unnamed value.
        /// </summary>
        [ProtoEnum(Name=@"PRICE_NONE", Value=0)]
        PRICE_NONE = 0,
        [ProtoEnum(Name=@"PRICE_FREE", Value=1)]
        PRICE_FREE = 1,
        [ProtoEnum(Name=@"PRICE_HALF", Value=2)]
        PRICE_HALF = 2,
        [ProtoEnum(Name=@"PRICE_FULL", Value=3)]
        PRICE_FULL = 3
    }
    
    /// <summary>
    /// Only 1 and 2 are defined; default(LuckyDrawPondInfoType) is 0, which matches neither member.
    /// </summary>
    [ProtoContract(Name=@"LuckyDrawPondInfoType")]
    public enum LuckyDrawPondInfoType : int
    {
        [ProtoEnum(Name=@"TYPE_ITEM", Value=1)]
        TYPE_ITEM = 1,
        [ProtoEnum(Name=@"TYPE_GENERAL", Value=2)]
        TYPE_GENERAL = 2
    }

    /// <summary>
    /// Categories run 0–3, and 0 is named here, so default(MailCategory) is MAIL_CATEGORY_NONE.
    /// </summary>
    [ProtoContract(Name=@"MailCategory")]
    public enum MailCategory : int
    {
        [ProtoEnum(Name=@"MAIL_CATEGORY_NONE", Value=0)]
        MAIL_CATEGORY_NONE = 0,
        [ProtoEnum(Name=@"MAIL_CATEGORY_MAILS", Value=1)]
        MAIL_CATEGORY_MAILS = 1,
        [ProtoEnum(Name=@"MAIL_CATEGORY_REPORTS", Value=2)]
        MAIL_CATEGORY_REPORTS = 2,
        [ProtoEnum(Name=@"MAIL_CATEGORY_FAVOR", Value=3)]
        MAIL_CATEGORY_FAVOR = 3
    }

    /// <summary>
    /// Operation codes are 1–7 with nothing at 0. An unset operation is therefore the unnamed value
    /// 0 and matches none of the seven members.
    /// </summary>
    [ProtoContract(Name=@"MailOperation")]
    public enum MailOperation : int
    {
        [ProtoEnum(Name=@"DELETE_MAILS", Value=1)]
        DELETE_MAILS = 1,
        [ProtoEnum(Name=@"READ_MAILS", Value=2)]
        READ_MAILS = 2,
        [ProtoEnum(Name=@"MARK_AS_FAVOR", Value=3)]
        MARK_AS_FAVOR = 3,
        [ProtoEnum(Name=@"CANCEL_FAVOR", Value=4)]
        CANCEL_FAVOR = 4,
        [ProtoEnum(Name=@"CLAIM_ATTACHMENT", Value=5)]
        CLAIM_ATTACHMENT = 5,
        [ProtoEnum(Name=@"DELETE_ALL_MAILS", Value=6)]
        DELETE_ALL_MAILS = 6,
        [ProtoEnum(Name=@"CLAIM_ALL_ATTACHMENT", Value=7)]
        CLAIM_ALL_ATTACHMENT = 7
    }

    /// <summary>
    /// Recipient kinds are 1–4; default(MailRecipientType) is the unnamed 0, so an unassigned
    /// recipient type equals no member.
    /// </summary>
    [ProtoContract(Name=@"MailRecipientType")]
    public enum MailRecipientType : int
    {
        [ProtoEnum(Name=@"PLAYER", Value=1)]
        PLAYER = 1,
        [ProtoEnum(Name=@"ALLIANCE", Value=2)]
        ALLIANCE = 2,
        [ProtoEnum(Name=@"REALM", Value=3)]
        REALM = 3,
        [ProtoEnum(Name=@"CAMP", Value=4)]
        CAMP = 4
    }
}
