/*
 * Assigns fixed integer codes, from 1 to 295 with gaps, to named constants that protobuf-net
 * serializes by number. Each member's ProtoEnum attribute repeats the member's number and a name
 * spelled the same as the member, so the C# value, the wire value and the schema name line up. No
 * member is 0. Declaration order is not strictly numeric, since 131 is declared before 126 to 130.
 * Only the numbers are encoded, so data written under one numbering is read back under whatever
 * numbering the reading code has; a rename alone keeps stored bytes meaningful, while a
 * renumbering changes what they mean.
 */
namespace common
{
	/// <summary>
	/// ProtoContract Name sets the name protobuf-net gives this enum in schema output. It equals
	/// the C# identifier, so renaming the type in C# leaves that name unchanged unless this string
	/// is edited too. The underlying type is the default int, so every value here, up to 295, fits
	/// easily.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ResponseId")]
	public enum ResponseId
	{
		
		/// <summary>
		/// RC holds 1, the lowest value, and nothing is declared at 0. A C# field or array element
		/// of this type that is never assigned still holds default(ResponseId), which is 0. That
		/// value has no name, prints as "0" from ToString and makes Enum.IsDefined return false.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RC", Value=1)]
		RC = 1,
		
		/// <summary>
		/// Each entry pairs a ProtoEnum attribute with the constant below it, and the attribute
		/// Value and the constant are the same number throughout. When editing, keep the two equal,
		/// or the number in code and the number in the attribute will disagree.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RE", Value=2)]
		RE = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=3)]
		ERROR = 3,
		
		/// <summary>
		/// The Name strings are not sent. Protobuf carries only the number, written as a varint, so
		/// LOGIN_DATA goes out as the single byte 0x04.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_DATA", Value=4)]
		LOGIN_DATA = 4,
		
		/// <summary>
		/// Renaming a member keeps existing encoded data readable, because only 5 is written.
		/// Changing the 5 does not: bytes written earlier with 5 would then be read as whichever
		/// member holds 5 now, or as an unnamed value if none does.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CITY", Value=5)]
		CITY = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"USER", Value=6)]
		USER = 6,
		
		/// <summary>
		/// Every value in this enum is distinct, so ToString and Enum.GetName give exactly one name
		/// per value. Giving a new member a number already in use would make two names share it,
		/// and which of them ToString returns is then not guaranteed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER", Value=7)]
		PLAYER = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BUILDING_LIST", Value=8)]
		BUILDING_LIST = 8,
		
		[global::ProtoBuf.ProtoEnum(Name=@"RES_BUILDING_LIST", Value=9)]
		RES_BUILDING_LIST = 9,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAP", Value=10)]
		MAP = 10,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAP_CITIES", Value=11)]
		MAP_CITIES = 11,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAP_RESOURCES", Value=12)]
		MAP_RESOURCES = 12,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAP_TILE", Value=13)]
		MAP_TILE = 13,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MARCHES", Value=14)]
		MARCHES = 14,
		
		/// <summary>
		/// Numbering skips 15, so JOB_COMPLETE sits at 16. (ResponseId)15 is still a legal C# cast,
		/// but it has no name, and a switch over the members reaches only its default branch for
		/// it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"JOB_COMPLETE", Value=16)]
		JOB_COMPLETE = 16,
		
		[global::ProtoBuf.ProtoEnum(Name=@"JOB_INFO", Value=17)]
		JOB_INFO = 17,
		
		[global::ProtoBuf.ProtoEnum(Name=@"JOB_INFO_LIST", Value=18)]
		JOB_INFO_LIST = 18,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BOOKMARK_LIST", Value=19)]
		BOOKMARK_LIST = 19,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BOOKMARK", Value=20)]
		BOOKMARK = 20,
		
		[global::ProtoBuf.ProtoEnum(Name=@"REALM_LIST", Value=21)]
		REALM_LIST = 21,
		
		[global::ProtoBuf.ProtoEnum(Name=@"UNIT_LIST", Value=22)]
		UNIT_LIST = 22,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GENERAL_LIST", Value=23)]
		GENERAL_LIST = 23,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DEVICE_REG", Value=24)]
		DEVICE_REG = 24,
		
		[global::ProtoBuf.ProtoEnum(Name=@"USER_LOGIN", Value=25)]
		USER_LOGIN = 25,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CREATE_USER", Value=26)]
		CREATE_USER = 26,
		
		[global::ProtoBuf.ProtoEnum(Name=@"RESEARCH_LIST", Value=27)]
		RESEARCH_LIST = 27,
		
		/// <summary>
		/// 28 is skipped between RESEARCH_LIST at 27 and PLAYER_ITEM_LIST at 29. Before picking a
		/// number for a new member, check the whole list, because holes like this occur throughout
		/// and declaration order is not always ascending.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ITEM_LIST", Value=29)]
		PLAYER_ITEM_LIST = 29,
		
		[global::ProtoBuf.ProtoEnum(Name=@"QUESTS", Value=30)]
		QUESTS = 30,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MARCH_TEAM_LIST", Value=31)]
		MARCH_TEAM_LIST = 31,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLE_LIST", Value=32)]
		BATTLE_LIST = 32,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLE_INFO", Value=33)]
		BATTLE_INFO = 33,
		
		[global::ProtoBuf.ProtoEnum(Name=@"HIJACK_INFO", Value=34)]
		HIJACK_INFO = 34,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAIL_LIST", Value=35)]
		MAIL_LIST = 35,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAIL_CONTENT", Value=36)]
		MAIL_CONTENT = 36,
		
		[global::ProtoBuf.ProtoEnum(Name=@"REPORT_CONTENT", Value=37)]
		REPORT_CONTENT = 37,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TARGET_MARCH_LIST", Value=38)]
		TARGET_MARCH_LIST = 38,
		
		[global::ProtoBuf.ProtoEnum(Name=@"REFRESH_MARCHES_IN_BLOCKS", Value=39)]
		REFRESH_MARCHES_IN_BLOCKS = 39,
		
		[global::ProtoBuf.ProtoEnum(Name=@"UPDATE_MARCHES_IN_BLOCKS", Value=40)]
		UPDATE_MARCHES_IN_BLOCKS = 40,
		
		[global::ProtoBuf.ProtoEnum(Name=@"RAID_RECORD_LIST", Value=41)]
		RAID_RECORD_LIST = 41,
		
		[global::ProtoBuf.ProtoEnum(Name=@"RANK_LIST", Value=42)]
		RANK_LIST = 42,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GENERAL_INFO", Value=43)]
		GENERAL_INFO = 43,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GENERAL_ILLUSTRATION_LIST", Value=44)]
		GENERAL_ILLUSTRATION_LIST = 44,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BOOST_LIST", Value=45)]
		BOOST_LIST = 45,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_QUESTS", Value=46)]
		DAILY_QUESTS = 46,
		
		/// <summary>
		/// No member has 47 or 48, so CHAT_MSG follows DAILY_QUESTS directly at 49.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CHAT_MSG", Value=49)]
		CHAT_MSG = 49,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GET_TRIGGER_FTE", Value=50)]
		GET_TRIGGER_FTE = 50,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GENERAL_FRAGMENT_LIST", Value=51)]
		GENERAL_FRAGMENT_LIST = 51,
		
		/// <summary>
		/// Values 52 through 59 have no member. The run that starts here at 60 continues without a
		/// hole up to CAMP_STATUS_LIST at 87.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_LIST", Value=60)]
		ALLIANCE_LIST = 60,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_INFO", Value=61)]
		ALLIANCE_INFO = 61,
		
		[global::ProtoBuf.ProtoEnum(Name=@"APPLY_ALLIANCE", Value=62)]
		APPLY_ALLIANCE = 62,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_DIARY_LIST", Value=63)]
		ALLIANCE_DIARY_LIST = 63,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_MEMBER_LIST", Value=64)]
		ALLIANCE_MEMBER_LIST = 64,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_APPLICATION_LIST", Value=65)]
		ALLIANCE_APPLICATION_LIST = 65,
		
		[global::ProtoBuf.ProtoEnum(Name=@"LUCKY_DRAW_RECORDS", Value=66)]
		LUCKY_DRAW_RECORDS = 66,
		
		[global::ProtoBuf.ProtoEnum(Name=@"LUCKY_DRAW_POND_LIST", Value=67)]
		LUCKY_DRAW_POND_LIST = 67,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_HELP", Value=68)]
		ALLIANCE_HELP = 68,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_HELPER", Value=69)]
		ALLIANCE_HELPER = 69,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CHECK_ALLIANCE_FLAG", Value=70)]
		CHECK_ALLIANCE_FLAG = 70,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_VALIDATE_FAILED", Value=71)]
		ALLIANCE_VALIDATE_FAILED = 71,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_TITLE_COUNT", Value=72)]
		ALLIANCE_TITLE_COUNT = 72,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_RAID_COUNT", Value=73)]
		ALLIANCE_RAID_COUNT = 73,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_RAID_HISTORY", Value=74)]
		ALLIANCE_RAID_HISTORY = 74,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_RAID_LIST", Value=75)]
		ALLIANCE_RAID_LIST = 75,
		
		[global::ProtoBuf.ProtoEnum(Name=@"REINFORCE_TEAMS", Value=76)]
		REINFORCE_TEAMS = 76,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_DETAIL_INFO", Value=77)]
		PLAYER_DETAIL_INFO = 77,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CHECK_PLAYER_NAME", Value=78)]
		CHECK_PLAYER_NAME = 78,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_QUESTS", Value=79)]
		ACTIVITY_QUESTS = 79,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_RANK_LIST", Value=80)]
		ALLIANCE_RANK_LIST = 80,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SIMPLE_INFO", Value=81)]
		PLAYER_SIMPLE_INFO = 81,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TOURNAMENT_SUMMARY", Value=82)]
		TOURNAMENT_SUMMARY = 82,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TOURNAMENT_PLAYER_RANK_LIST", Value=83)]
		TOURNAMENT_PLAYER_RANK_LIST = 83,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TOURNAMENT_ALLIANCE_RANK_LIST", Value=84)]
		TOURNAMENT_ALLIANCE_RANK_LIST = 84,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TOURNAMENT_MEMBER_RANK_LIST", Value=85)]
		TOURNAMENT_MEMBER_RANK_LIST = 85,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TOURNAMENT_LIST", Value=86)]
		TOURNAMENT_LIST = 86,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_STATUS_LIST", Value=87)]
		CAMP_STATUS_LIST = 87,
		
		/// <summary>
		/// 88 is skipped, so ACC_REWARDS is 89. From here the values run unbroken to
		/// CONTINUOUS_RECHARGE_QUEST at 125.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ACC_REWARDS", Value=89)]
		ACC_REWARDS = 89,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ANNOUNCEMENT_LIST", Value=90)]
		ANNOUNCEMENT_LIST = 90,
		
		[global::ProtoBuf.ProtoEnum(Name=@"REALM_VALIDATE_FAILED", Value=91)]
		REALM_VALIDATE_FAILED = 91,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FORTRESS_LEVEL", Value=92)]
		FORTRESS_LEVEL = 92,
		
		[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_COMPLETE", Value=93)]
		LOGIN_COMPLETE = 93,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TRANSPORT_NOTIFY", Value=94)]
		TRANSPORT_NOTIFY = 94,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ENERGY_BUY_TIMES", Value=95)]
		ENERGY_BUY_TIMES = 95,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REBOOT", Value=96)]
		CLIENT_REBOOT = 96,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CLIENT_RANDOM_KEY", Value=97)]
		CLIENT_RANDOM_KEY = 97,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_DONATE_LIST", Value=98)]
		ALLIANCE_DONATE_LIST = 98,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_PLAYER_DONATE_POINTS", Value=99)]
		ALLIANCE_PLAYER_DONATE_POINTS = 99,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_PLAYER_DONATE", Value=100)]
		ALLIANCE_PLAYER_DONATE = 100,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BLACKMARKET_GET_ITEMS", Value=101)]
		BLACKMARKET_GET_ITEMS = 101,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BLACKMARKET_BUY_ITEMS", Value=102)]
		BLACKMARKET_BUY_ITEMS = 102,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BLACKMARKET_REFRESH_ITEMS", Value=103)]
		BLACKMARKET_REFRESH_ITEMS = 103,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_WARE_BUY_TIMES", Value=104)]
		ALLIANCE_WARE_BUY_TIMES = 104,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PUSH_ALLIANCE_UPGRADE", Value=105)]
		PUSH_ALLIANCE_UPGRADE = 105,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_LIST", Value=106)]
		DAILY_KINGDOM_QUEST_LIST = 106,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SWEEP_MONSTER_RESULT", Value=107)]
		SWEEP_MONSTER_RESULT = 107,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GENERAL_SKILL_POINT_BUYTIMES", Value=108)]
		GENERAL_SKILL_POINT_BUYTIMES = 108,

        [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_MEMBERS_SHORTCUTS", Value=109)]
        ALLIANCE_MEMBERS_SHORTCUTS = 109,

		[global::ProtoBuf.ProtoEnum(Name=@"TILE_DETAILS_INFO", Value=110)]
		TILE_DETAILS_INFO = 110,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITYWALL_RANK_LIST", Value=111)]
		CITYWALL_RANK_LIST = 111,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PAYMENT_STATUS", Value=112)]
		PAYMENT_STATUS = 112,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CDKEY_USE", Value=113)]
		CDKEY_USE = 113,
		
		[global::ProtoBuf.ProtoEnum(Name=@"RECHARGE_COMPLETED", Value=114)]
		RECHARGE_COMPLETED = 114,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FFORTRESS_DETAILS", Value=115)]
		FFORTRESS_DETAILS = 115,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FFORTRESS_LOG_LIST", Value=116)]
		FFORTRESS_LOG_LIST = 116,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FFORTRESS_SIMPLE_STATUS", Value=117)]
		FFORTRESS_SIMPLE_STATUS = 117,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FFORTRESS_SCORE_INFO", Value=118)]
		FFORTRESS_SCORE_INFO = 118,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FFORTRESS_WARFARE_INFO", Value=119)]
		FFORTRESS_WARFARE_INFO = 119,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FFORTRESS_SCORE_REWARD_INFO", Value=120)]
		FFORTRESS_SCORE_REWARD_INFO = 120,
		
		[global::ProtoBuf.ProtoEnum(Name=@"UPGRADE_LEVEL_QUEST", Value=121)]
		UPGRADE_LEVEL_QUEST = 121,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GROWTH_FUND_QUEST", Value=122)]
		GROWTH_FUND_QUEST = 122,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CUSTOM_ACTIVITY_INFO", Value=123)]
		CUSTOM_ACTIVITY_INFO = 123,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SUM_RECHARGE_ACTIVITY_LIST", Value=124)]
		SUM_RECHARGE_ACTIVITY_LIST = 124,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CONTINUOUS_RECHARGE_QUEST", Value=125)]
		CONTINUOUS_RECHARGE_QUEST = 125,

        /// <summary>
        /// SYSTEMCONF_LIST is 131 but is declared ahead of the members valued 126 to 130. C# allows
        /// any order. Enum.GetValues returns members sorted by value, so it lists 126 through 130
        /// before 131, unlike the order in which they are read here.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"SYSTEMCONF_LIST", Value=131)]
        SYSTEMCONF_LIST = 131,

		/// <summary>
		/// Reading by value, numbering resumes here at 126, directly after the 125 of
		/// CONTINUOUS_RECHARGE_QUEST. The five BOSS_SUMMON members fill 126 to 130.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"BOSS_SUMMON_INDEX_PAGE", Value=126)]
		BOSS_SUMMON_INDEX_PAGE = 126,

		/// <summary>
		/// 127 is the largest value that protobuf writes as a one-byte varint, because each varint
		/// byte carries 7 data bits and uses its top bit to say whether more bytes follow.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"BOSS_SUMMON_HISTORY", Value=127)]
		BOSS_SUMMON_HISTORY = 127,

		/// <summary>
		/// 128 is the first value that needs two varint bytes. Its low 7 bits are 0; setting the
		/// continuation bit gives 0x80, and 128 &gt;&gt; 7 = 1 gives 0x01, so BOSS_SUMMON_RANK goes
		/// out as 0x80 0x01. Every member valued 128 or more, which is all of them from here down,
		/// also costs two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"BOSS_SUMMON_RANK", Value=128)]
		BOSS_SUMMON_RANK = 128,

		[global::ProtoBuf.ProtoEnum(Name=@"BOSS_SUMMON_STRONGHOLD_LIST", Value=129)]
		BOSS_SUMMON_STRONGHOLD_LIST = 129,

		[global::ProtoBuf.ProtoEnum(Name=@"BOSS_SUMMON_DROP_ITEMS", Value=130)]
		BOSS_SUMMON_DROP_ITEMS = 130,
        /// <summary>
        /// 132 picks up right after the 131 of SYSTEMCONF_LIST, so 126 through 136 form one
        /// unbroken run of values even though they are declared out of numeric order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"USE_ITEM_DRAW_CHEST", Value=132)]
        USE_ITEM_DRAW_CHEST = 132,
        [global::ProtoBuf.ProtoEnum(Name=@"USE_ITEM_GIFT_ITEM", Value=133)]
		USE_ITEM_GIFT_ITEM = 133,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TRANSLATE_RESULT", Value=134)]
		TRANSLATE_RESULT = 134,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TRADE_PORT_INDEX", Value=135)]
		TRADE_PORT_INDEX = 135,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TRADE_PORT_DRAW", Value=136)]
		TRADE_PORT_DRAW = 136,
		
		/// <summary>
		/// 137 has no member, so TREASURE_INFO starts at 138. The run continues to
		/// ALLIANCE_TERRITORY_INFO at 143.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"TREASURE_INFO", Value=138)]
		TREASURE_INFO = 138,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TREASURE_LIST", Value=139)]
		TREASURE_LIST = 139,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TREASURE_HIJACK_INFO", Value=140)]
		TREASURE_HIJACK_INFO = 140,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ONLINE_GIFT", Value=141)]
		ONLINE_GIFT = 141,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_TERRITORY_LIST", Value=142)]
		ALLIANCE_TERRITORY_LIST = 142,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_TERRITORY_INFO", Value=143)]
		ALLIANCE_TERRITORY_INFO = 143,
		
		/// <summary>
		/// Values 144 to 149 are skipped, and the four MASS_MARCH-related members occupy 150 to
		/// 153.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MASS_MARCH_LIST", Value=150)]
		MASS_MARCH_LIST = 150,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MASS_MARCH_INFO", Value=151)]
		MASS_MARCH_INFO = 151,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MASS_MARCH_COUNT", Value=152)]
		MASS_MARCH_COUNT = 152,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DISMISSED_MASS_MARCH", Value=153)]
		DISMISSED_MASS_MARCH = 153,
		
		/// <summary>
		/// 154 to 159 have no member; SEVEN_GOAL_LIST through SEVEN_GOAL_NEW take 160 to 162.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SEVEN_GOAL_LIST", Value=160)]
		SEVEN_GOAL_LIST = 160,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SEVEN_GOAL_SHOW", Value=161)]
		SEVEN_GOAL_SHOW = 161,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SEVEN_GOAL_NEW", Value=162)]
		SEVEN_GOAL_NEW = 162,
		
		/// <summary>
		/// 163 to 169 are skipped, so OFFER_LIST is 170. It is followed by 171 and 172 before the
		/// next hole.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"OFFER_LIST", Value=170)]
		OFFER_LIST = 170,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_TERRITORY_REINFORCE_TEAM_LIST", Value=171)]
		ALLIANCE_TERRITORY_REINFORCE_TEAM_LIST = 171,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_TERRITORY_RANK_INFO", Value=172)]
		ALLIANCE_TERRITORY_RANK_INFO = 172,
		
		/// <summary>
		/// 173 and 174 have no member; this group runs from 175 to 178.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SUPER_RESOURCE_DETAIL", Value=175)]
		SUPER_RESOURCE_DETAIL = 175,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SUPER_RESOURCE_LIST", Value=176)]
		SUPER_RESOURCE_LIST = 176,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SUM_CONSUME_ACTIVITY_LIST", Value=177)]
		SUM_CONSUME_ACTIVITY_LIST = 177,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_TERRIOTRY_DEDTORYED", Value=178)]
		ALLIANCE_TERRIOTRY_DEDTORYED = 178,
		
		/// <summary>
		/// 179 is skipped, so RATE_REWARD is 180. From here the values run without a hole up to
		/// AUTOBUILDING_STATUS at 228.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RATE_REWARD", Value=180)]
		RATE_REWARD = 180,

		[global::ProtoBuf.ProtoEnum(Name=@"OPT_CHEST_LIST", Value=181)]
		OPT_CHEST_LIST = 181,

		[global::ProtoBuf.ProtoEnum(Name=@"MAP_CITY_DESTORYED", Value=182)]
		MAP_CITY_DESTORYED = 182,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_INFO", Value=183)]
		ARENA_INFO = 183,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_HISTORY_LIST", Value=184)]
		ARENA_HISTORY_LIST = 184,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_RANK_LIST", Value=185)]
		ARENA_RANK_LIST = 185,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_SQUAD_INFO", Value=186)]
		ARENA_SQUAD_INFO = 186,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_BATTLE_INFO", Value=187)]
		ARENA_BATTLE_INFO = 187,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_SIMPLE_INFO", Value=188)]
		ARENA_SIMPLE_INFO = 188,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_BUY_TIMES", Value=189)]
		ARENA_BUY_TIMES = 189,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_FIGHT_INFO", Value=190)]
		ARENA_FIGHT_INFO = 190,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_CHAMPION_INFO", Value=191)]
		ARENA_CHAMPION_INFO = 191,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARENA_BE_CHALLENGED", Value=192)]
		ARENA_BE_CHALLENGED = 192,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SUPER_PVE_LEFT_ATK_TIMES", Value=193)]
		SUPER_PVE_LEFT_ATK_TIMES = 193,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SUPER_PVE_BOUGHT_ATK_TIMES", Value=194)]
		SUPER_PVE_BOUGHT_ATK_TIMES = 194,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BUY_FEATS_TIMES", Value=195)]
		BUY_FEATS_TIMES = 195,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_STRONGHOLD_TRANSITION_TROOPS_LOG", Value=196)]
		ALLIANCE_STRONGHOLD_TRANSITION_TROOPS_LOG = 196,

		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_LIST", Value=197)]
		EQUIPMENT_LIST = 197,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_INFO", Value=198)]
		EQUIPMENT_INFO = 198,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_FRAGMENT_LIST", Value=199)]
		EQUIPMENT_FRAGMENT_LIST = 199,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MOBILE_BINDING_INFO", Value=200)]
		MOBILE_BINDING_INFO = 200,
		
		[global::ProtoBuf.ProtoEnum(Name=@"RETN_LUCKY_STONE_INFO", Value=201)]
		RETN_LUCKY_STONE_INFO = 201,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MARCH_TEAM_INFO", Value=202)]
		MARCH_TEAM_INFO = 202,
		
		[global::ProtoBuf.ProtoEnum(Name=@"UPDATE_PLAYER_ITEM_BUFF_INFO", Value=203)]
		UPDATE_PLAYER_ITEM_BUFF_INFO = 203,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ITEM_BUFF_INFO_LIST", Value=204)]
		PLAYER_ITEM_BUFF_INFO_LIST = 204,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_LV_RK_ACTIVITY_INFO", Value=205)]
		PLAYER_LV_RK_ACTIVITY_INFO = 205,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_POWER_RK_ACTIVITY_INFO", Value=206)]
		PLAYER_POWER_RK_ACTIVITY_INFO = 206,

		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_POWER_RK_ACTIVITY_INFO", Value=207)]
		ALLIANCE_POWER_RK_ACTIVITY_INFO = 207,
		
		[global::ProtoBuf.ProtoEnum(Name=@"RK_ACTIVITY_SHOW", Value=208)]
		RK_ACTIVITY_SHOW = 208,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FORTUNE_WHEEL_LIST", Value=209)]
		FORTUNE_WHEEL_LIST = 209,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FORTUNE_WHEEL_FREE_TIMES", Value=210)]
		FORTUNE_WHEEL_FREE_TIMES = 210,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FORTUNE_WHEEL_REWARDS_RESULT_LIST", Value=211)]
		FORTUNE_WHEEL_REWARDS_RESULT_LIST = 211,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DRAW_FORTUNE_WHEEL_BIG_REWARDS", Value=212)]
		DRAW_FORTUNE_WHEEL_BIG_REWARDS = 212,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TIME_LIMIT_PURCHASE_ACTIVITY_LIST", Value=213)]
		TIME_LIMIT_PURCHASE_ACTIVITY_LIST = 213,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_GIFT_LIST", Value=214)]
		ALLIANCE_GIFT_LIST = 214,
		
		[global::ProtoBuf.ProtoEnum(Name=@"UPDATE_ALLIANCE_GIFT", Value=215)]
		UPDATE_ALLIANCE_GIFT = 215,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DELETE_ALLIANCE_GIFT", Value=216)]
		DELETE_ALLIANCE_GIFT = 216,

		[global::ProtoBuf.ProtoEnum(Name=@"PVE_BOSS_TEAM_LIST", Value=217)]
		PVE_BOSS_TEAM_LIST = 217,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SHORTERM_ACTIVITY_LIST", Value=218)]
		PLAYER_SHORTERM_ACTIVITY_LIST = 218,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SHORTERM_ACTIVITY_RECORD", Value=219)]
		PLAYER_SHORTERM_ACTIVITY_RECORD = 219,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SHORTERM_ACTIVITY_RECORD_LIST", Value=220)]
		PLAYER_SHORTERM_ACTIVITY_RECORD_LIST = 220,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_IDLE_REWARD", Value=221)]
		PLAYER_IDLE_REWARD = 221,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CLAIM_MAIL_ATTACHMENT_LIST", Value=222)]
		CLAIM_MAIL_ATTACHMENT_LIST = 222,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BUY_OFFLINE_REWARD_TIMES", Value=223)]
		BUY_OFFLINE_REWARD_TIMES = 223,

		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_MISSION_INFO", Value=224)]
		PLAYER_MISSION_INFO = 224,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BANDIT_LIST", Value=225)]
		BANDIT_LIST = 225,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BANDIT_FREE_LINES", Value=226)]
		BANDIT_FREE_LINES = 226,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BANDIT_DRAW", Value=227)]
		BANDIT_DRAW = 227,
		
		[global::ProtoBuf.ProtoEnum(Name=@"AUTOBUILDING_STATUS", Value=228)]
		AUTOBUILDING_STATUS = 228,

		/// <summary>
		/// 229 has no member, so this group starts at 230. It runs unbroken to PAOMADENG at 243.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_LEADER_SHIP_CAMPAIGN_INFO", Value=230)]
		CAMP_LEADER_SHIP_CAMPAIGN_INFO = 230,

		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_LEADER_SHIP_INFO", Value=231)]
		CAMP_LEADER_SHIP_INFO = 231,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_LEADER_SHIP_SUITABLE_ROLES", Value=232)]
		CAMP_LEADER_SHIP_SUITABLE_ROLES = 232,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_LEADER_SHIP_SKILL_INFO", Value=233)]
		CAMP_LEADER_SHIP_SKILL_INFO = 233,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_LEADER_SHIP_VOTE_INFO", Value=234)]
		CAMP_LEADER_SHIP_VOTE_INFO = 234,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_DIARY_LIST", Value=235)]
		CAMP_DIARY_LIST = 235,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_LEADER_SHIP_SKILL_INFO_FOR_BUFF", Value=236)]
		CAMP_LEADER_SHIP_SKILL_INFO_FOR_BUFF = 236,
		
		[global::ProtoBuf.ProtoEnum(Name=@"AUTO_CLAIMED_QUESTS", Value=237)]
		AUTO_CLAIMED_QUESTS = 237,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_SUMMARY_INFO", Value=238)]
		ALLIANCE_SUMMARY_INFO = 238,
		
		[global::ProtoBuf.ProtoEnum(Name=@"RECONNECT_SERVER", Value=239)]
		RECONNECT_SERVER = 239,

		[global::ProtoBuf.ProtoEnum(Name=@"INIT_GM_PLAYERS", Value=240)]
		INIT_GM_PLAYERS = 240,

		[global::ProtoBuf.ProtoEnum(Name=@"GENERAL_DETAIL", Value=241)]
		GENERAL_DETAIL = 241,

    [global::ProtoBuf.ProtoEnum(Name=@"GENERATE_PAYMENT_ORDERID", Value=242)]
    GENERATE_PAYMENT_ORDERID = 242,

		[global::ProtoBuf.ProtoEnum(Name=@"PAOMADENG", Value=243)]
		PAOMADENG = 243,
		
		/// <summary>
		/// 244 is skipped, so REPORT is 245. The following run continues to 262.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"REPORT", Value=245)]
		REPORT = 245,
		
		[global::ProtoBuf.ProtoEnum(Name=@"OFFER_COMPLETE", Value=246)]
		OFFER_COMPLETE = 246,

		[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_IN_CREATE_USER_COMPLETE", Value=247)]
		LOGIN_IN_CREATE_USER_COMPLETE = 247,

		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_LEADER_INFO", Value=248)]
		CAPITAL_LEADER_INFO = 248,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GAME_LEVEL_NUM_RK_ACTIVITY_INFO", Value=249)]
		GAME_LEVEL_NUM_RK_ACTIVITY_INFO = 249,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_BUILDING_DETAILS_INFO", Value=250)]
		CAPITAL_BUILDING_DETAILS_INFO = 250,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_BUILDING_BATTLE_LOG", Value=251)]
		CAPITAL_WAR_BUILDING_BATTLE_LOG = 251,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_EVENT_INFO", Value=252)]
		CAPITAL_WAR_EVENT_INFO = 252,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_PLAYER_RANK", Value=253)]
		CAPITAL_WAR_PLAYER_RANK = 253,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_MY_INFO", Value=254)]
		CAPITAL_WAR_MY_INFO = 254,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_BUILDINGS_INFO", Value=255)]
		CAPITAL_WAR_BUILDINGS_INFO = 255,
		
		[global::ProtoBuf.ProtoEnum(Name=@"IPPOS", Value=256)]
		IPPOS = 256,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_BUILDING_SIMPLE_INFO", Value=257)]
		CAPITAL_BUILDING_SIMPLE_INFO = 257,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITY_DESTROY_DEBUFF", Value=258)]
		CITY_DESTROY_DEBUFF = 258,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_DEBUFF_SUITABLE_ROLES", Value=259)]
		CAPITAL_DEBUFF_SUITABLE_ROLES = 259,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ARTILLERY_INFO", Value=260)]
		PLAYER_ARTILLERY_INFO = 260,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARTILLERY_INFO", Value=261)]
		ARTILLERY_INFO = 261,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_FILL_ARTILLERY_AMMUNITION_INFO", Value=262)]
		PLAYER_FILL_ARTILLERY_AMMUNITION_INFO = 262,
		
		/// <summary>
		/// Values 263 to 271 have no member, so CASLE_SKIN is 272, followed by 273 and 274.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CASLE_SKIN", Value=272)]
		CASLE_SKIN = 272,
		
		[global::ProtoBuf.ProtoEnum(Name=@"APPEND_MAP", Value=273)]
		APPEND_MAP = 273,

		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_BUILDING_BUFFS", Value=274)]
		CAPITAL_WAR_BUILDING_BUFFS = 274,

		/// <summary>
		/// 275 to 278 are skipped; PROPER_POS is 279 and BANDIT_FREE_LINES_LIST is 280.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PROPER_POS", Value=279)]
		PROPER_POS = 279,

		[global::ProtoBuf.ProtoEnum(Name=@"BANDIT_FREE_LINES_LIST", Value=280)]
		BANDIT_FREE_LINES_LIST = 280,

		/// <summary>
		/// 281 to 284 have no member. The final run covers 285 through 295 without a hole.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CITY_WAR_INFO", Value=285)]
		CITY_WAR_INFO = 285,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITY_WAR_DIARY", Value=286)]
		CITY_WAR_DIARY = 286,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITY_WAR_LISTS", Value=287)]
		CITY_WAR_LISTS = 287,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITY_WAR_LISTS_BY_ALLIANCE", Value=288)]
		CITY_WAR_LISTS_BY_ALLIANCE = 288,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITY_WAR_OCCUPY_INFO", Value=289)]
		CITY_WAR_OCCUPY_INFO = 289,
		
		[global::ProtoBuf.ProtoEnum(Name=@"UPDATE_CITY_WAR_INFO", Value=290)]
		UPDATE_CITY_WAR_INFO = 290,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITY_WAR_FIRST_TAKEN", Value=291)]
		CITY_WAR_FIRST_TAKEN = 291,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITY_WAR_PLAYER_RANK", Value=292)]
		CITY_WAR_PLAYER_RANK = 292,

		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_CAMP_TAKEN_TIME", Value=293)]
		CAPITAL_CAMP_TAKEN_TIME = 293,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TLLD_AC_INFO", Value=294)]
		TLLD_AC_INFO = 294,

		/// <summary>
		/// TLLD_RECORD_INFO holds 295, the highest value, and has no trailing comma, so appending a
		/// member means adding a comma here first. As a varint, 295 has low 7 bits of 39 (0x27);
		/// adding the continuation bit 0x80 gives 0xA7, and 295 &gt;&gt; 7 = 2 gives 0x02, so it is
		/// written as 0xA7 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"TLLD_RECORD_INFO", Value=295)]
		TLLD_RECORD_INFO = 295
	}
}
