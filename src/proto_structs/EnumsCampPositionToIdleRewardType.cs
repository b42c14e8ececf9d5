/*
 * Declares enums marked as protobuf-net contracts, so that any message field typed with one of
 * them is written and read as the integer in each member's ProtoEnum Value, with the Name string
 * giving the schema name. There are no methods or shared state. What links the enums to the rest
 * of the program is that each Value must match the number the other side of the wire uses for that
 * name. Several enums share number layouts, such as positions 0 to 7 and the three quest-status
 * enums. Each is still its own C# type and converts to another only by an explicit cast, which
 * keeps the integer.
 */
using ProtoBuf;
namespace proto_structs
{
	/// <summary>
	/// The wire carries only the integer, so changing a Value, not renaming a member, is what
	/// alters how an existing message decodes. Every member here keeps its C# constant equal to its
	/// attribute Value.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CampPosition")]
	public enum CampPosition
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_MASSES", Value=0)]
		POSITION_MASSES = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_LEADER", Value=1)]
		POSITION_LEADER = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_PRIMEMINISTER", Value=2)]
		POSITION_PRIMEMINISTER = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_INTERIORMINISTER", Value=3)]
		POSITION_INTERIORMINISTER = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_FINANCEMINISTER", Value=4)]
		POSITION_FINANCEMINISTER = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_FOREIGNMINISTER", Value=5)]
		POSITION_FOREIGNMINISTER = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_ENERGYMINISTER", Value=6)]
		POSITION_ENERGYMINISTER = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_DEFENSEMINISTER", Value=7)]
		POSITION_DEFENSEMINISTER = 7,
		
		/// <summary>
		/// This is the only negative member. Protobuf encodes an int32 of -1 as a ten-byte varint,
		/// so messages holding it are larger than those holding 0 to 7. Although it is declared
		/// last, it is not the default: default(CampPosition) is 0, POSITION_MASSES.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_POSITION_NONE", Value=-1)]
		CAMP_POSITION_NONE = -1
	}
	
	/// <summary>
	/// There are only two members, and 0 is MAIN, which is also what an unset CapitalBuildingType
	/// variable holds.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CapitalBuildingType")]
	public enum CapitalBuildingType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAIN", Value=0)]
		MAIN = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FORTRESS", Value=1)]
		FORTRESS = 1
	}
	
	/// <summary>
	/// Members 0 to 7 reuse the numbers and suffixes of CampPosition. A cast between the two enums
	/// therefore maps POSITION_INTERIORMINISTER 3 to CAPITAL_POSITION_INTERIORMINISTER 3, and no
	/// CampPosition member lands on 8 to 14.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CapitalPosition")]
	public enum CapitalPosition
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_MASSES", Value=0)]
		CAPITAL_POSITION_MASSES = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_LEADER", Value=1)]
		CAPITAL_POSITION_LEADER = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_PRIMEMINISTER", Value=2)]
		CAPITAL_POSITION_PRIMEMINISTER = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_INTERIORMINISTER", Value=3)]
		CAPITAL_POSITION_INTERIORMINISTER = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_FINANCEMINISTER", Value=4)]
		CAPITAL_POSITION_FINANCEMINISTER = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_FOREIGNMINISTER", Value=5)]
		CAPITAL_POSITION_FOREIGNMINISTER = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_ENERGYMINISTER", Value=6)]
		CAPITAL_POSITION_ENERGYMINISTER = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_DEFENSEMINISTER", Value=7)]
		CAPITAL_POSITION_DEFENSEMINISTER = 7,
		
		/// <summary>
		/// Each DEBUFF member sits seven above the member with the same suffix: LEADER 1 + 7 = 8,
		/// through DEFENSEMINISTER 7 + 7 = 14, keeping the order of the block from 1 to 7.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_DEBUFF_LEADER", Value=8)]
		CAPITAL_POSITION_DEBUFF_LEADER = 8,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_DEBUFF_PRIMEMINISTER", Value=9)]
		CAPITAL_POSITION_DEBUFF_PRIMEMINISTER = 9,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_DEBUFF_INTERIORMINISTER", Value=10)]
		CAPITAL_POSITION_DEBUFF_INTERIORMINISTER = 10,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_DEBUFF_FINANCEMINISTER", Value=11)]
		CAPITAL_POSITION_DEBUFF_FINANCEMINISTER = 11,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_DEBUFF_FOREIGNMINISTER", Value=12)]
		CAPITAL_POSITION_DEBUFF_FOREIGNMINISTER = 12,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_DEBUFF_ENERGYMINISTER", Value=13)]
		CAPITAL_POSITION_DEBUFF_ENERGYMINISTER = 13,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_DEBUFF_DEFENSEMINISTER", Value=14)]
		CAPITAL_POSITION_DEBUFF_DEFENSEMINISTER = 14,
		
		/// <summary>
		/// Like CAMP_POSITION_NONE this is -1, so a cast from CampPosition carries
		/// CAMP_POSITION_NONE over to this member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_POSITION_INVALID", Value=-1)]
		CAPITAL_POSITION_INVALID = -1
	}
	
	/// <summary>
	/// Values 0 and 1 carry the same names as BATTLE and CHANGE_SIDE in FFortressLogType, and this
	/// enum adds 2.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CapitalWarLogType")]
	public enum CapitalWarLogType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_LOG_BATTLE", Value=0)]
		CAPITAL_WAR_LOG_BATTLE = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_LOG_CHANGE_SIDE", Value=1)]
		CAPITAL_WAR_LOG_CHANGE_SIDE = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_LOG_BOMB", Value=2)]
		CAPITAL_WAR_LOG_BOMB = 2
	}
	
	/// <summary>
	/// Value 0, CAPITAL_WAR_PREHEAT, is what default(CapitalWarStatus) gives and what a zero read
	/// from the wire decodes to.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CapitalWarStatus")]
	public enum CapitalWarStatus
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_PREHEAT", Value=0)]
		CAPITAL_WAR_PREHEAT = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_FIGHTING", Value=1)]
		CAPITAL_WAR_FIGHTING = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAPITAL_WAR_PREPARE", Value=2)]
		CAPITAL_WAR_PREPARE = 2
	}
	
	/// <summary>
	/// Numbering starts at 1, so default(ChatChannelType), or any field left at 0, holds a value
	/// that matches no named member, and Enum.IsDefined returns false for it.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ChatChannelType")]
	public enum ChatChannelType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CH_PLAYER", Value=1)]
		CH_PLAYER = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CH_REALM", Value=2)]
		CH_REALM = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CH_GROUP", Value=3)]
		CH_GROUP = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CH_ALLIANCE", Value=4)]
		CH_ALLIANCE = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CH_CAMP", Value=5)]
		CH_CAMP = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CH_SYSTEM", Value=6)]
		CH_SYSTEM = 6
	}
	
	/// <summary>
	/// This also starts at 1 with no 0 member. Values run without gaps from TEXT 1 to
	/// SHARE_ALLIANCE_UPGRADE 20, so appending a new kind at 21 leaves every existing code
	/// unchanged.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ChatMsgType")]
	public enum ChatMsgType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"TEXT", Value=1)]
		TEXT = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"VOICE", Value=2)]
		VOICE = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_COORD", Value=3)]
		SHARE_COORD = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_GENERAL", Value=4)]
		SHARE_GENERAL = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_BATTLEREPORT", Value=5)]
		SHARE_BATTLEREPORT = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_ARENAREPORT", Value=6)]
		SHARE_ARENAREPORT = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_EQUIPMENT", Value=7)]
		SHARE_EQUIPMENT = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_WHEEL_BIG_REWARD", Value=8)]
		SHARE_WHEEL_BIG_REWARD = 8,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_BANDIT_BIG_REWARD", Value=9)]
		SHARE_BANDIT_BIG_REWARD = 9,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_ALLIANCE_INFO", Value=10)]
		SHARE_ALLIANCE_INFO = 10,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_LEADER_SIGN", Value=11)]
		CAMP_LEADER_SIGN = 11,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CAMP_LEADER_VOTE", Value=12)]
		CAMP_LEADER_VOTE = 12,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_GENERAL_DETAIL", Value=13)]
		SHARE_GENERAL_DETAIL = 13,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_FIRST_RECHARGE", Value=14)]
		SHARE_FIRST_RECHARGE = 14,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_MONTHLY_CARD", Value=15)]
		SHARE_MONTHLY_CARD = 15,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_GROWTH_FUND", Value=16)]
		SHARE_GROWTH_FUND = 16,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_VIP", Value=17)]
		SHARE_VIP = 17,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_ALLIANCE_RALLY", Value=18)]
		SHARE_ALLIANCE_RALLY = 18,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_ALLIANCE_JOIN", Value=19)]
		SHARE_ALLIANCE_JOIN = 19,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHARE_ALLIANCE_UPGRADE", Value=20)]
		SHARE_ALLIANCE_UPGRADE = 20
	}
	
	/// <summary>
	/// With a single member at 0, the only value this type names is also its default.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CityDefenseUntilType")]
	public enum CityDefenseUntilType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"NEW_USER", Value=0)]
		NEW_USER = 0
	}
	
	/// <summary>
	/// Value 0 is CITYSTATUS_NONE, so an unset status reads as that member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CityStatusType")]
	public enum CityStatusType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITYSTATUS_NONE", Value=0)]
		CITYSTATUS_NONE = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITYSTATUS_BROKEN", Value=1)]
		CITYSTATUS_BROKEN = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CITYSTATUS_RECOVERING", Value=2)]
		CITYSTATUS_RECOVERING = 2
	}
	
	/// <summary>
	/// This starts at 1 like the chat enums, so 0 has no name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CityWarDiaryType")]
	public enum CityWarDiaryType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"TYPE_CITYWAR_NORMAL", Value=1)]
		TYPE_CITYWAR_NORMAL = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TYPE_FIRSTTAKEN", Value=2)]
		TYPE_FIRSTTAKEN = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TYPE_WITHDRAW_CITYWAR", Value=3)]
		TYPE_WITHDRAW_CITYWAR = 3
	}
	
	/// <summary>
	/// FIGHTING is 0 and is therefore the default of this type.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CityWarState")]
	public enum CityWarState
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"FIGHTING", Value=0)]
		FIGHTING = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PROTECT", Value=1)]
		PROTECT = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"OCCUPY", Value=2)]
		OCCUPY = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ATTACKING", Value=3)]
		ATTACKING = 3
	}
	
	/// <summary>
	/// The states run from 1 to 3 with no 0 member, so a zero value is none of the three.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ClaimButtonStatus")]
	public enum ClaimButtonStatus
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"CantClaim", Value=1)]
		CantClaim = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CanClaim", Value=2)]
		CanClaim = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"HasClaim", Value=3)]
		HasClaim = 3
	}
	
	/// <summary>
	/// There are two outcomes, 1 and 2. Value 0 is unnamed, so a zero is neither ClaimOk nor
	/// ClaimError.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ClaimMailAttachmentsResult")]
	public enum ClaimMailAttachmentsResult
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"ClaimOk", Value=1)]
		ClaimOk = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ClaimError", Value=2)]
		ClaimError = 2
	}
	
	/// <summary>
	/// This has the same layout as DailyQuestStatus and GrowthFundQuestStatus: 1 completed, 2
	/// claimed, 3 unfinished. A cast among these three keeps the meaning of each name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ContinuousRechargeQuestStatus")]
	public enum ContinuousRechargeQuestStatus
	{
		
		/// <summary>
		/// The spelling COMPLTED is part of both the C# name and the schema Name string, so code
		/// and any text form must use it exactly as written.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CONTINUOUS_RECHARGE_STATUS_COMPLTED", Value=1)]
		CONTINUOUS_RECHARGE_STATUS_COMPLTED = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CONTINUOUS_RECHARGE_STATUS_CLAIMED", Value=2)]
		CONTINUOUS_RECHARGE_STATUS_CLAIMED = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CONTINUOUS_RECHARGE_STATUS_UNFINISHED", Value=3)]
		CONTINUOUS_RECHARGE_STATUS_UNFINISHED = 3
	}
	
	/// <summary>
	/// Value 0 is the NONE member and the default, and 1 to 5 name the other refresh kinds.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"DailyKingdomQuestRefreshType")]
	public enum DailyKingdomQuestRefreshType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_REFRESH_TYPE_NONE", Value=0)]
		DAILY_KINGDOM_QUEST_REFRESH_TYPE_NONE = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_REFRESH_TYPE_DAILY", Value=1)]
		DAILY_KINGDOM_QUEST_REFRESH_TYPE_DAILY = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_REFRESH_TYPE_NORMAL", Value=2)]
		DAILY_KINGDOM_QUEST_REFRESH_TYPE_NORMAL = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_REFRESH_TYPE_ADV", Value=3)]
		DAILY_KINGDOM_QUEST_REFRESH_TYPE_ADV = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_REFRESH_TYPE_AFTER_CLAIMED", Value=4)]
		DAILY_KINGDOM_QUEST_REFRESH_TYPE_AFTER_CLAIMED = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_REFRESH_TYPE_FREE", Value=5)]
		DAILY_KINGDOM_QUEST_REFRESH_TYPE_FREE = 5
	}
	
	/// <summary>
	/// This is numbered differently from DailyQuestStatus. Here 1 is UNFINISHED and 2 is COMPLETED,
	/// while there 1 is STATUS_COMPLTED and 3 is STATUS_UNFINISHED, so casting between the two by
	/// integer changes the meaning.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"DailyKingdomQuestStatus")]
	public enum DailyKingdomQuestStatus
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_STATUS_NONE", Value=0)]
		DAILY_KINGDOM_QUEST_STATUS_NONE = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_STATUS_UNFINISHED", Value=1)]
		DAILY_KINGDOM_QUEST_STATUS_UNFINISHED = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_STATUS_COMPLETED", Value=2)]
		DAILY_KINGDOM_QUEST_STATUS_COMPLETED = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_STATUS_CLAIMED", Value=3)]
		DAILY_KINGDOM_QUEST_STATUS_CLAIMED = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DAILY_KINGDOM_QUEST_STATUS_ACCEPTED", Value=4)]
		DAILY_KINGDOM_QUEST_STATUS_ACCEPTED = 4
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"DailyQuestStatus")]
	public enum DailyQuestStatus
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"STATUS_COMPLTED", Value=1)]
		STATUS_COMPLTED = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"STATUS_CLAIMED", Value=2)]
		STATUS_CLAIMED = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"STATUS_UNFINISHED", Value=3)]
		STATUS_UNFINISHED = 3
	}
	
	/// <summary>
	/// Value 0 is DONATE_TODAY, which is also the default.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"DonateListType")]
	public enum DonateListType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"DONATE_TODAY", Value=0)]
		DONATE_TODAY = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DONATE_HISTORY", Value=1)]
		DONATE_HISTORY = 1
	}
	
	/// <summary>
	/// Slots are numbered 1 to 4 with no 0 member, so default(EquipmentPostion) names no slot.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EquipmentPostion")]
	public enum EquipmentPostion
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"HELMET", Value=1)]
		HELMET = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ARMOR", Value=2)]
		ARMOR = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"WEAPON", Value=3)]
		WEAPON = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SHOE", Value=4)]
		SHOE = 4
	}
	
	/// <summary>
	/// There are eight kinds, numbered 1 to 8, with no 0 member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EquipmentPropertyType")]
	public enum EquipmentPropertyType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"ATTACK", Value=1)]
		ATTACK = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DEFENSE", Value=2)]
		DEFENSE = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"LIFE", Value=3)]
		LIFE = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"HIT", Value=4)]
		HIT = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DODGE", Value=5)]
		DODGE = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CRIT", Value=6)]
		CRIT = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"IMPALE", Value=7)]
		IMPALE = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"LEADERSHIP", Value=8)]
		LEADERSHIP = 8
	}
	
	/// <summary>
	/// Values rise from 1 to 5 in the listed order, so comparing two qualities by integer follows
	/// declaration order, with Green lowest and Red highest.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EquipmentQuality")]
	public enum EquipmentQuality
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"Green", Value=1)]
		Green = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Blue", Value=2)]
		Blue = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Purple", Value=3)]
		Purple = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Orange", Value=4)]
		Orange = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Red", Value=5)]
		Red = 5
	}
	
	/// <summary>
	/// Both values match the members of the same names in CapitalWarLogType.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"FFortressLogType")]
	public enum FFortressLogType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLE", Value=0)]
		BATTLE = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CHANGE_SIDE", Value=1)]
		CHANGE_SIDE = 1
	}
	
	/// <summary>
	/// NOT_EXISTS and NOT_PAYED both have value 0, which C# allows. The two compare equal, a switch
	/// can hold a case label for only one of them, and ToString on 0 may return either name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"FirstRechargeStatusType")]
	public enum FirstRechargeStatusType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_EXISTS", Value=0)]
		NOT_EXISTS = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_CLAIMED", Value=1)]
		NOT_CLAIMED = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CLAIMED", Value=2)]
		CLAIMED = 2,
		
		// A tier not paid up to yet, which PaymentProxy.GetFirstRechargeStatus gives as NOT_EXISTS.
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_PAYED", Value=0)]
		NOT_PAYED = 0
	}
	
	/// <summary>
	/// Only 1 and 2 are named, so 0, the default, is neither.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"GenderType")]
	public enum GenderType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"MALE", Value=1)]
		MALE = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FEMALE", Value=2)]
		FEMALE = 2
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"GrowthFundQuestStatus")]
	public enum GrowthFundQuestStatus
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"GROWTHFUND_STATUS_COMPLTED", Value=1)]
		GROWTHFUND_STATUS_COMPLTED = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GROWTHFUND_STATUS_CLAIMED", Value=2)]
		GROWTHFUND_STATUS_CLAIMED = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GROWTHFUND_STATUS_UNFINISHED", Value=3)]
		GROWTHFUND_STATUS_UNFINISHED = 3
	}
	
	/// <summary>
	/// Codes run from 1 to 4 with no 0 member, so an unset IdleRewardType matches no named kind.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"IdleRewardType")]
	public enum IdleRewardType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"R_LOGIN", Value=1)]
		R_LOGIN = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"R_CLICK", Value=2)]
		R_CLICK = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"R_CHALLENGE_MISSION", Value=3)]
		R_CHALLENGE_MISSION = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"R_BUY_OFFLINE", Value=4)]
		R_BUY_OFFLINE = 4
	}
	
}
